/*
 * Gets and sets a device's output voltage control source parameters by delegating to a generic
 * getter/setter bound to one device handle. The helper pairs the private Structs type with the
 * public XA.Piezo type that callers receive and pass.
 */
using Thorlabs.MotionControl.XA.Private.Piezo.Structs;
using Thorlabs.MotionControl.XA.Piezo.DeviceFeatures;
using Thorlabs.MotionControl.XA.Private.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.Piezo.DeviceFeatures
{
    internal class OutputVoltageControlSourceParamsFeature : IOutputVoltageControlSourceParams
    {
        private readonly RegularGetterSetterFeature<OutputVoltageControlSourceParams, XA.Piezo.OutputVoltageControlSourceParams> _feature;

        /// <summary>
        /// Unlike the other piezo features here, this constructor is public, though the class
        /// itself stays internal.
        /// </summary>
        public OutputVoltageControlSourceParamsFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
        {
            _feature = new RegularGetterSetterFeature<OutputVoltageControlSourceParams, XA.Piezo.OutputVoltageControlSourceParams>(nativeFunctions, deviceHandle, errorUtilities);
        }

        public XA.Piezo.OutputVoltageControlSourceParams GetOutputVoltageControlSourceParams(System.TimeSpan waitTimeout)
        {
            return _feature.Get(waitTimeout);
        }
        public void SetOutputVoltageControlSourceParams(XA.Piezo.OutputVoltageControlSourceParams parameters)
        {
            _feature.Set(parameters);
        }
    }
}
