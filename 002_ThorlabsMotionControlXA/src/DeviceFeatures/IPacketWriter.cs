namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Writes a raw byte buffer to the device as packet data.
    /// </summary>
    public interface IPacketWriter
    {
        void WriteBytes(byte[] buffer);
    }
}
