/*
 * Reads a device's output waveform parameters, and this feature offers no setter. A native call
 * fills a private struct on the stored handle, and a non-success code is reported through the
 * error utilities. The struct is then handed to a new public XA.Piezo object through
 * ITransferNative.
 */
using System;
using Thorlabs.MotionControl.XA;
using Thorlabs.MotionControl.XA.Private.DeviceFeatures;
using Thorlabs.MotionControl.XA.Piezo.DeviceFeatures;
using Thorlabs.MotionControl.XA.Private.Piezo.Structs;

namespace Thorlabs.MotionControl.XA.Private.Piezo.DeviceFeatures
{
    internal class OutputWaveformParamsGetterFeature : DeviceFeature, IOutputWaveformParamsGetter
    {
        internal OutputWaveformParamsGetterFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        public XA.Piezo.OutputWaveformParams GetOutputWaveformParams(System.TimeSpan waitTimeout)
        {
            // A fresh struct is passed by ref so that the native call can write into it.
            OutputWaveformParams outputWaveformParamsStruct = new OutputWaveformParams();

            ResultCode errorCode = _nativeFunctions.TLMC_PZ_GetOutputWaveformParams(_deviceHandle, ref outputWaveformParamsStruct, Convert.ToInt64(waitTimeout.TotalMilliseconds));
            if (errorCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(errorCode, "TLMC_PZ_GetOutputWaveformParams", "Unable to get output waveform parameters.");
            }

            // The public object is populated through its ITransferNative cast, with the struct
            // passed by ref.
            XA.Piezo.OutputWaveformParams outputWaveformParams = new XA.Piezo.OutputWaveformParams();
            ((ITransferNative<OutputWaveformParams>)outputWaveformParams).PopulateFromStruct(ref outputWaveformParamsStruct);

            return outputWaveformParams;
        }
    }
}
