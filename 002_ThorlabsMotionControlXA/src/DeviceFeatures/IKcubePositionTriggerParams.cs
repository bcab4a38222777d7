namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads the K-Cube position-trigger parameters, taking a wait timeout, and writes new ones.
    /// </summary>
    public interface IKcubePositionTriggerParams
    {
        KcubePositionTriggerParams GetKcubePositionTriggerParams(System.TimeSpan waitTimeout);

        void SetKcubePositionTriggerParams(KcubePositionTriggerParams parameters);
    }
}
