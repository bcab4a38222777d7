namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads the K-Cube MMI parameters with a wait timeout and writes new ones.
    /// </summary>
    public interface IKcubeMmiParams
    {
        KcubeMmiParams GetKcubeMmiParams(System.TimeSpan waitTimeout);

        void SetKcubeMmiParams(KcubeMmiParams parameters);
    }
}
