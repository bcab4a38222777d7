namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// Stage product identifiers; the values 0x10 to 0x12 match those of StageAxisId's XAxis, YAxis
    /// and SingleAxis.
    /// </summary>
    public enum StageProductId
    {
        RENBEVIK_StageProductId_Unknown = 1,
        RENBEVIK_StageProductId_MLS203_X = 0x10,
        RENBEVIK_StageProductId_MLS203_Y = 0x11,
        RENBEVIK_StageProductId_DDS = 0x12,
        RENBEVIK_StageProductId_DDR = 0x75
    }
}
