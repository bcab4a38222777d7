namespace Thorlabs.MotionControl.XA.Piezo.DeviceFeatures
{
    /// <summary>
    /// Reads the piezo position-loop parameters, with no scenario argument, and writes new ones.
    /// </summary>
    public interface IPositionLoopParams
    {
        PositionLoopParams GetPositionLoopParams(System.TimeSpan waitTimeout);

        void SetPositionLoopParams(PositionLoopParams parameters);
    }
}
