namespace Thorlabs.MotionControl.XA.Piezo
{
    /// <summary>
    /// Selects whether the KPC strain gauge reads position or force.
    /// </summary>
    public enum KpcStrainGaugeOption
    {
        ReadsPosition = 0x00000000,
        ReadsForce = 0x00000001
    }
}
