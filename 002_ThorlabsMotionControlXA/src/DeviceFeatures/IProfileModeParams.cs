namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads the motion profile parameters with a wait timeout and writes new ones.
    /// </summary>
    public interface IProfileModeParams
    {
        ProfileModeParams GetProfileModeParams(System.TimeSpan waitTimeout);

        void SetProfileModeParams(ProfileModeParams parameters);
    }
}
