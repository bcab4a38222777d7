namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads and writes current-loop parameters, one set per CurrentLoopScenario, so each call must
    /// name the scenario it targets.
    /// </summary>
    public interface ICurrentLoopParams
    {
        CurrentLoopParams GetCurrentLoopParams(CurrentLoopScenario scenario, System.TimeSpan waitTimeout);

        void SetCurrentLoopParams(CurrentLoopScenario scenario, CurrentLoopParams parameters);
    }
}
