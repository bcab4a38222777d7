namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    ///     Used to select the axis and associated set of parameters to save.
    /// </summary>
    public enum ParameterGroupId
    {
        /// <summary>
        /// Only one value is defined, so callers can choose no specific group.
        /// </summary>
        Unspecified = 0
    }
}
