/*
 * Status polling, end-of-move messaging and connect or close behaviour, as bit values that callers
 * combine into one mode.
 */
namespace Thorlabs.MotionControl.XA
{
    public enum OperatingModes
    {
        /// <summary>
        /// StatusPushedByController is 0, so it holds when no polling bit is set; a mask test
        /// against it is always false, so compare for equality instead.
        /// </summary>
        StatusPushedByController = 0x00000000,
        ManualStatusPolling = 0x00000001,
        AutomaticStatusPolling = 0x00000002,
        DoNotChangeStatusPollingMode = 0x00000004,
        SendEndOfMoveMessages = 0x00000100,
        DoNotSendEndOfMoveMessages = 0x00000200,
        DoNotLoadParamsOnConnect = 0x00010000,
        DoNotSendDisconnectOnFinalClose = 0x00020000,
        DoNotAutoSetConnectedProduct = 0x00040000,
        DoNotSendNoFlashProgrammingOnConnect = 0x00080000,
        DoNotAutoCalibrate = 0x00100000,
        /// <summary>
        /// Apt is 0x100, Kinesis adds automatic polling to give 0x102, and Default is the same
        /// value as Apt.
        /// </summary>
        Apt = SendEndOfMoveMessages,
        Kinesis = AutomaticStatusPolling | SendEndOfMoveMessages,
        Default = Apt,
        /// <summary>
        /// Expert combines four "do not" bits: 0x10000 | 0x20000 | 0x40000 | 0x4 = 0x70004.
        /// </summary>
        Expert = DoNotLoadParamsOnConnect | DoNotSendDisconnectOnFinalClose | DoNotAutoSetConnectedProduct |
                 DoNotChangeStatusPollingMode
    }
}
