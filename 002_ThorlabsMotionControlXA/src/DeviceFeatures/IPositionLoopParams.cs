namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads and writes position-loop parameters, one set per PositionLoopScenario, so each call
    /// must name the scenario it targets.
    /// </summary>
    public interface IPositionLoopParams
    {
        PositionLoopParams GetPositionLoopParams(PositionLoopScenario scenario, System.TimeSpan waitTimeout);

        void SetPositionLoopParams(PositionLoopScenario scenario, PositionLoopParams parameters);
    }
}
