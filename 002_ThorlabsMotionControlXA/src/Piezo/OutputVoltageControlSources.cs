namespace Thorlabs.MotionControl.XA.Piezo
{
    /// <summary>
    /// Output voltage control sources: software only, an external signal, or the knob.
    /// </summary>
    public enum OutputVoltageControlSources
    {
        SoftwareOnly = 0x00000000,
        ExternalSignal = 0x00000001,
        Knob = 0x00000002
    }
}
