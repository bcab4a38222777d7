namespace Thorlabs.MotionControl.XA.Piezo
{
    /// <summary>
    /// KPC analog input sources: 0 means disabled, followed by hub inputs A and B and an external
    /// input.
    /// </summary>
    public enum KpcAnalogInputSource
    {
        Disabled = 0x00000000,
        HubInputA = 0x00000001,
        HubInputB = 0x00000002,
        External = 0x00000003
    }
}
