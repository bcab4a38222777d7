namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Exposes a single call that sends the "yes flash programming" message.
    /// </summary>
    public interface IYesFlashProgramming
    {
        void SendYesFlashProgramming();
    }
}
