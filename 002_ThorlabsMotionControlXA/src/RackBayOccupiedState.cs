namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// Bay occupancy states, with Occupied as 1 and Empty as 2; there is no zero member.
    /// </summary>
    public enum RackBayOccupiedState
    {
        Occupied = 0x00000001,
        Empty = 0x00000002
    }
}
