namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Sets the actuator type, given as a plain int code.
    /// </summary>
    public interface ISetActuatorType
    {
        void SetActuatorType(int actuatorType);
    }
}
