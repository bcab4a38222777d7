namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads the stepper motor's status, taking a wait timeout.
    /// </summary>
    public interface IStepperStatus
    {
        StepperStatus GetStepperStatus(System.TimeSpan waitTimeout);
    }
}
