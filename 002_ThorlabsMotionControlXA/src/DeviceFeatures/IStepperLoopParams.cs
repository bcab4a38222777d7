namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads the stepper loop parameters with a wait timeout and writes new ones.
    /// </summary>
    public interface IStepperLoopParams
    {
        StepperLoopParams GetStepperLoopParams(System.TimeSpan waitTimeout);

        void SetStepperLoopParams(StepperLoopParams parameters);
    }
}
