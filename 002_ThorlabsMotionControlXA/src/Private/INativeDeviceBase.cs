namespace Thorlabs.MotionControl.XA.Private
{
    /// <summary>
    /// Closes a native device by its handle and returns the ResultCode.
    /// </summary>
    internal interface INativeDeviceBase
    {
        ResultCode TLMC_Close(uint deviceHandle);
    }
}
