namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads and writes trigger parameters for DC brushless devices; their mode bits are defined by
    /// TriggerModesForDcBrushless.
    /// </summary>
    public interface ITriggerParamsForDcBrushless
    {
        TriggerParamsForDcBrushless GetTriggerParamsForDcBrushless(System.TimeSpan waitTimeout);

        void SetTriggerParamsForDcBrushless(TriggerParamsForDcBrushless parameters);
    }
}
