namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Starts a move of the given MoveMode, using an int parameter and a wait timeout.
    /// </summary>
    public interface IMove
    {
        void Move(MoveMode moveType, int parameter, System.TimeSpan waitTimeout);
    }
}
