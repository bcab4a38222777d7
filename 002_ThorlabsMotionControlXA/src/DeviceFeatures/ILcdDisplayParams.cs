namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads the LCD display parameters with a wait timeout and writes new ones.
    /// </summary>
    public interface ILcdDisplayParams
    {
        LcdDisplayParams GetLcdDisplayParams(System.TimeSpan waitTimeout);

        void SetLcdDisplayParams(LcdDisplayParams parameters);
    }
}
