namespace DotNet_Windows_UI.Interfaces
{
    /// <summary>
    /// Writes a message given as hex text to a device as a raw packet.
    /// </summary>
    public interface IPacketWriter
    {
        void RequestWriteMessage(string message);
    }
}
