namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reports whether a given rack bay is occupied, taking a wait timeout.
    /// </summary>
    public interface IRackBayOccupiedState
    {
        RackBayOccupiedState GetRackBayOccupiedState(RackBayNumber baynumber, System.TimeSpan waitTimeout);
    }
}
