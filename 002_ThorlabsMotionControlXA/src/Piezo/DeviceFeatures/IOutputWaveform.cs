/*
 * Sets lookup-table samples and waveform parameters, and starts or stops waveform output; a
 * separate interface reads the parameters back.
 */
namespace Thorlabs.MotionControl.XA.Piezo.DeviceFeatures
{
    public interface IOutputWaveform
    {
        void SetOutputWaveformLookupTableSampleParams(OutputWaveformLookupTableSample sample);

        void SetOutputWaveformParams(OutputWaveformParams parameters);

        void StartOutputWaveform();

        void StopOutputWaveform();
    }
}
