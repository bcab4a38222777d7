namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads the motor output parameters with a wait timeout and writes new ones.
    /// </summary>
    public interface IMotorOutputParams
    {
        MotorOutputParams GetMotorOutputParams(System.TimeSpan waitTimeout);

        void SetMotorOutputParams(MotorOutputParams parameters);
    }
}
