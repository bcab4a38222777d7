namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads the device's button parameters with a wait timeout and writes new ones.
    /// </summary>
    public interface IButtonParams
    {
        ButtonParams GetButtonParams(System.TimeSpan waitTimeout);

        void SetButtonParams(ButtonParams parameters);
    }
}
