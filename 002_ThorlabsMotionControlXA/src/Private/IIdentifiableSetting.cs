namespace Thorlabs.MotionControl.XA.Private
{
    /// <summary>
    /// Identifies a setting by its name for lookups.
    /// </summary>
    internal interface IIdentifiableSetting
    {
        string Name { get; }
    }
}
