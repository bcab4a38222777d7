namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    public interface IStageAxisParams
    {
        /// <summary>
        /// Reads the stage axis parameters with a wait timeout and writes new ones.
        /// </summary>
        StageAxisParams GetStageAxisParams(System.TimeSpan waitTimeout);

        void SetStageAxisParams(StageAxisParams parameters);
    }
}
