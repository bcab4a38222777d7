namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads the track and settle parameters with a wait timeout and writes new ones.
    /// </summary>
    public interface ITrackSettleParams
    {
        TrackSettleParams GetTrackSettleParams(System.TimeSpan waitTimeout);

        void SetTrackSettleParams(TrackSettleParams parameters);
    }
}
