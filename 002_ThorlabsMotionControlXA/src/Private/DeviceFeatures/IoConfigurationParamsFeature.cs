/*
 * Reads how many I/O ports the device supports, and reads or writes the configuration of a single
 * port. The per-port calls convert the port enum to a ushort for the native function. They move
 * data between the native struct and the public IoConfigurationParams through the ITransferNative
 * interface. Every failure code goes to the error utilities.
 */
using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
	internal class IoConfigurationParamsFeature : DeviceFeature, IIoConfigurationParams
	{
		internal IoConfigurationParamsFeature(INativeFunctions nativeFunctions,
			uint deviceHandle,
			IDeviceErrorUtilities errorUtilities)
			: base(deviceHandle, nativeFunctions, errorUtilities)
		{
		}

		#region Methods

		public short GetIoConfigurationNumberOfPortsSupported()
		{
			byte numberOfIOPortsSupported = 0;
			ResultCode resultCode = _nativeFunctions.TLMC_GetIoConfigurationNumberOfPortsSupported(_deviceHandle, ref numberOfIOPortsSupported);
			if (resultCode != ResultCode.Success)
			{
				_errorUtilities.ProcessDeviceErrors(resultCode, @"TLMC_GetIoConfigurationNumberOfPortsSupported", "Unable to get I/O configuration number of ports.");
			}

			// The native count is a byte, so widening to short cannot overflow; a reported 255
			// stays 255.
			return Convert.ToInt16(numberOfIOPortsSupported);
		}

		public IoConfigurationParams GetIoConfigurationParams(IoPortNumber portNumber, TimeSpan waitTimeout)
		{
			Structs.IoConfigurationParams ioConfigurationParamsStruct = new Structs.IoConfigurationParams();
			// Convert.ToUInt16 on the enum throws OverflowException for a value outside 0–65535,
			// before the device is contacted.
			ResultCode resultCode = _nativeFunctions.TLMC_GetIoConfigurationParams(_deviceHandle, Convert.ToUInt16(portNumber), ref ioConfigurationParamsStruct, Convert.ToInt64(waitTimeout.TotalMilliseconds));
			if (resultCode != ResultCode.Success)
			{
				_errorUtilities.ProcessDeviceErrors(resultCode, @"TLMC_GetIoConfigurationParams", "Unable to get I/O configuration parameters.");
			}

			// A fresh public object is filled from the struct. If the call failed and error
			// processing returned, the struct still holds its initial contents.
			IoConfigurationParams ioConfigurationParams = new IoConfigurationParams();
			((ITransferNative<Structs.IoConfigurationParams>)ioConfigurationParams).PopulateFromStruct(ref ioConfigurationParamsStruct);
			return ioConfigurationParams;
		}

		public void SetIoConfigurationParams(IoPortNumber portNumber, IoConfigurationParams parameters)
		{
			// A new struct is filled from the caller's parameters before the native call. A null
			// parameters argument fails at PopulateStruct, so nothing is sent.
			Structs.IoConfigurationParams deviceStruct = new Structs.IoConfigurationParams();
			((ITransferNative<Structs.IoConfigurationParams>)parameters).PopulateStruct(ref deviceStruct);
			ResultCode resultCode = _nativeFunctions.TLMC_SetIoConfigurationParams(_deviceHandle, Convert.ToUInt16(portNumber), ref deviceStruct);
			if (resultCode != ResultCode.Success)
			{
				_errorUtilities.ProcessDeviceErrors(resultCode, @"TLMC_SetIoConfigurationParams", "Unable to set I/O configuration parameters.");
			}
		}
		#endregion
	}
}
