namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads the digital output states with a wait timeout and writes new states.
    /// </summary>
    public interface IDigitalOutputStates
    {
        DigitalOutputStates GetDigitalOutputStates(System.TimeSpan waitTimeout);

        void SetDigitalOutputStates(DigitalOutputStates digitalOutputStates);
    }
}
