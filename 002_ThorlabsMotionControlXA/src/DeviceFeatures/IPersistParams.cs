namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Saves the parameter group selected by ParameterGroupId on the device.
    /// </summary>
    public interface IPersistParams
    {
        void PersistParams(ParameterGroupId parameterGroupId);
    }
}
