namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads the states of the device's digital inputs, taking a wait timeout.
    /// </summary>
    public interface IDigitalInputStates
    {
        DigitalInputStates GetDigitalInputStates(System.TimeSpan waitTimeout);
    }
}
