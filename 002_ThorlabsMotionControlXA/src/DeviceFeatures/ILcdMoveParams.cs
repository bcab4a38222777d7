namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads the LCD move parameters with a wait timeout and writes new ones.
    /// </summary>
    public interface ILcdMoveParams
    {
        LcdMoveParams GetLcdMoveParams(System.TimeSpan waitTimeout);

        void SetLcdMoveParams(LcdMoveParams parameters);
    }
}
