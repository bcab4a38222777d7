/*
 * Reads the output waveform parameters, taking a wait timeout.
 */
namespace Thorlabs.MotionControl.XA.Piezo.DeviceFeatures
{
    public interface IOutputWaveformParamsGetter
    {
        OutputWaveformParams GetOutputWaveformParams(System.TimeSpan waitTimeout);
    }
}
