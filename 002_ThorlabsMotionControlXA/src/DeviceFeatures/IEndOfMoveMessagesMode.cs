namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Sets whether end-of-move messages are sent, using an EndOfMoveMessageMode.
    /// </summary>
    public interface IEndOfMoveMessagesMode
    {
        void SetEndOfMoveMessagesMode(EndOfMoveMessageMode mode);
    }
}
