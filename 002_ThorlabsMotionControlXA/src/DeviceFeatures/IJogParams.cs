namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads the jog parameters with a wait timeout and writes new ones.
    /// </summary>
    public interface IJogParams
    {
        JogParams GetJogParams(System.TimeSpan waitTimeout);

        void SetJogParams(JogParams parameters);
    }
}
