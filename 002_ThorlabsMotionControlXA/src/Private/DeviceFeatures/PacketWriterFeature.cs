/*
 * Sends a caller-supplied byte buffer to the device as one packet through the native write call.
 * Any failing result code goes to the shared error utilities.
 */
namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    using Structs;
    using XA;
    using XA.DeviceFeatures;

    internal class PacketWriterFeature : DeviceFeature, IPacketWriter
    {
        #region Constructors

        internal PacketWriterFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }
        #endregion Constructors

        #region Methods

        public void WriteBytes(byte[] buffer)
        {
            // The buffer is passed on unchanged, with no separate length argument.
            ResultCode result = _nativeFunctions.TLMC_WritePacket(_deviceHandle, buffer);
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_WritePacket", "Unable to write packet.");
            }
        }
        #endregion Methods
    }
}
