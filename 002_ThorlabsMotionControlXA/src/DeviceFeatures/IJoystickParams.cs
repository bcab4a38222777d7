namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads the joystick parameters with a wait timeout and writes new ones.
    /// </summary>
    public interface IJoystickParams
    {
        JoystickParams GetJoystickParams(System.TimeSpan waitTimeout);

        void SetJoystickParams(JoystickParams parameters);
    }
}
