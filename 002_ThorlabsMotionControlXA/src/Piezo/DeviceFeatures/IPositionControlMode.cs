namespace Thorlabs.MotionControl.XA.Piezo.DeviceFeatures
{
    /// <summary>
    /// Reads the piezo position control mode; writing a new mode takes a separate timeout for
    /// verification.
    /// </summary>
    public interface IPositionControlMode
    {
        PositionControlMode GetPositionControlMode(System.TimeSpan waitTimeout);

        void SetPositionControlMode(PositionControlMode state, System.TimeSpan verificationWaitTimeout);
    }
}
