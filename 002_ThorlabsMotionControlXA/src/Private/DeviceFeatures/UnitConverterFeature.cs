/*
 * Converts values between device units and physical units for a given scale type, and looks up the
 * preferred physical unit, by calling native functions on the device handle. Enums cross the
 * native boundary as ushort values, and unit codes come back cast to Unit.
 */
using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    internal class UnitConverterFeature : DeviceFeature, IUnitConverter
    {
        internal UnitConverterFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        public UnitConversionResult FromDeviceUnitToPhysical(ScaleType scaleType, long deviceValue)
        {
            double physicalValue = 0.0;
            ushort unit = 0;
            // The native call fills both the physical value and the code of the unit it is
            // expressed in, and the two are returned together.
            ResultCode resultCode = _nativeFunctions.TLMC_ConvertFromDeviceToPhysical(_deviceHandle,
                Convert.ToUInt16(scaleType), deviceValue, ref physicalValue, ref unit);
            // The result code is passed to the error utilities whatever its value, including
            // Success, here and in the other two methods.
            _errorUtilities.ProcessDeviceErrors(resultCode, "TLMC_ConvertFromDeviceToPhysical", "Could not convert to physical units.");

            return new UnitConversionResult(physicalValue, (Unit) unit);
        }

        public long FromPhysicalToDeviceUnit(ScaleType scaleType, Unit unit, double physicalValue)
        {
            long deviceValue = 0;
            ResultCode resultCode = _nativeFunctions.TLMC_ConvertFromPhysicalToDevice(_deviceHandle,
                Convert.ToUInt16(scaleType), Convert.ToUInt16(unit), physicalValue, ref deviceValue);
            _errorUtilities.ProcessDeviceErrors(resultCode, "TLMC_ConvertFromPhysicalToDevice", "Could not convert to device units.");

            return deviceValue;
        }

        public Unit GetPreferredPhysicalUnit(ScaleType scaleType)
        {
            ushort unit = 0;
            ResultCode resultCode = _nativeFunctions.TLMC_GetPreferredPhysicalUnit(_deviceHandle,
                Convert.ToUInt16(scaleType), ref unit);
            _errorUtilities.ProcessDeviceErrors(resultCode, "TLMC_ConvertFromPhysicalToDevice", "Could not find preferred physical unit.");

            // A unit code that the enum does not define still casts, and it is returned as a plain
            // number.
            return (Unit) unit;
        }
    }
}
