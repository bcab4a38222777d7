namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Exposes a single call that sends the "no flash programming" message.
    /// </summary>
    public interface INoFlashProgramming
    {
        void SendNoFlashProgramming();
    }
}
