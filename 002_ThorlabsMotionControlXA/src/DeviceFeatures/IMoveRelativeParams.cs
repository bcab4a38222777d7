namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads the parameters used for relative moves, taking a wait timeout, and writes new ones.
    /// </summary>
    public interface IMoveRelativeParams
    {
        MoveRelativeParams GetMoveRelativeParams(System.TimeSpan waitTimeout);

        void SetMoveRelativeParams(MoveRelativeParams parameters);
    }
}
