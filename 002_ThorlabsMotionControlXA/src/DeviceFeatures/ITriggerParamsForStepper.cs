namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads and writes trigger parameters for stepper devices; their mode bits are defined by
    /// TriggerModesForStepper.
    /// </summary>
    public interface ITriggerParamsForStepper
    {
        TriggerParamsForStepper GetTriggerParamsForStepper(System.TimeSpan waitTimeout);

        void SetTriggerParamsForStepper(TriggerParamsForStepper parameters);
    }
}
