namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads the general move parameters with a wait timeout and writes new ones.
    /// </summary>
    public interface IGeneralMoveParams
    {
        GeneralMoveParams GetGeneralMoveParams(System.TimeSpan waitTimeout);

        void SetGeneralMoveParams(GeneralMoveParams parameters);
    }
}
