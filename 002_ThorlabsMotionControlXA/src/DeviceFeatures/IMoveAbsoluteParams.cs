namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads the parameters used for absolute moves, taking a wait timeout, and writes new ones.
    /// </summary>
    public interface IMoveAbsoluteParams
    {
        MoveAbsoluteParams GetMoveAbsoluteParams(System.TimeSpan waitTimeout);

        void SetMoveAbsoluteParams(MoveAbsoluteParams parameters);
    }
}
