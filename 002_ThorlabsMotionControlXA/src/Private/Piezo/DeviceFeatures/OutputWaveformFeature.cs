/*
 * Drives a piezo output waveform through the native library. Waveform parameters and lookup-table
 * samples are copied from managed objects into native structs and sent, while start and stop are
 * bare commands on the device handle. Each method makes one native call and hands any non-success
 * result code to the error utilities, together with the native function name and a message. The
 * class keeps no state beyond what DeviceFeature holds and enforces no call order between
 * configuring, starting and stopping.
 */
namespace Thorlabs.MotionControl.XA.Private.Piezo.DeviceFeatures
{
    using Thorlabs.MotionControl.XA.DeviceFeatures;
    using Thorlabs.MotionControl.XA.Piezo;
    using Thorlabs.MotionControl.XA.Piezo.DeviceFeatures;
    using Thorlabs.MotionControl.XA.Private.DeviceFeatures;

    internal class OutputWaveformFeature : DeviceFeature, IOutputWaveform
    {
        internal OutputWaveformFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        public void SetOutputWaveformParams(OutputWaveformParams parameters)
        {
            // The native struct starts zeroed and is filled from the managed object through its
            // ITransferNative implementation. A null argument makes the as-cast yield null, so the
            // call then fails with a NullReferenceException before anything reaches the device.
            var nativeParams = new Structs.OutputWaveformParams();
            (parameters as ITransferNative<Structs.OutputWaveformParams>).PopulateStruct(ref nativeParams);
            var result = _nativeFunctions.TLMC_PZ_SetOutputWaveformParams(_deviceHandle, ref nativeParams);
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_PZ_SetOutputWaveformParams", "Unable to set output waveform parameters.");
            }
        }

        public void SetOutputWaveformLookupTableSampleParams(OutputWaveformLookupTableSample sample)
        {
            // Same conversion as for the waveform parameters, one sample per call. A null sample
            // fails with a NullReferenceException before the native call.
            var nativeParams = new Structs.OutputWaveformLookupTableSample();
            (sample as ITransferNative<Structs.OutputWaveformLookupTableSample>).PopulateStruct(ref nativeParams);
            var result = _nativeFunctions.TLMC_PZ_SetOutputWaveformLookupTableSample(_deviceHandle, ref nativeParams);
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_PZ_SetOutputWaveformLookupTableSample", "Unable to set output waveform lookup table sample.");
            }
        }

        public void StartOutputWaveform()
        {
            var result = _nativeFunctions.TLMC_PZ_StartOutputWaveform(_deviceHandle);
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_PZ_StartOutputWaveform", "Unable to start output waveform.");
            }
        }

        public void StopOutputWaveform()
        {
            var result = _nativeFunctions.TLMC_PZ_StopOutputWaveform(_deviceHandle);
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_PZ_StopOutputWaveform", "Unable to stop output waveform.");
            }
        }
    }
}
