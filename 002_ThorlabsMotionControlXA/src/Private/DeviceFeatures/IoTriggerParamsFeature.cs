/*
 * Provides get and set for I/O trigger parameters. Both methods hand off to one
 * RegularGetterSetterFeature, created in the constructor from the device handle, native functions
 * and error utilities.
 */
using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
	internal class IoTriggerParamsFeature : IIoTriggerParams
	{
		private readonly RegularGetterSetterFeature<Structs.IoTriggerParams, IoTriggerParams> _feature;

		#region Constructor
		internal IoTriggerParamsFeature(INativeFunctions nativeFunctions,
			uint deviceHandle,
			IDeviceErrorUtilities errorUtilities)
		{
			_feature = new RegularGetterSetterFeature<Structs.IoTriggerParams, IoTriggerParams>(nativeFunctions, deviceHandle, errorUtilities);
		}
		#endregion


		#region Methods
		/// <summary>
		/// Only the getter takes a timeout at this level; it is forwarded unchanged.
		/// </summary>
		public IoTriggerParams GetIoTriggerParams(TimeSpan waitTimeout)
		{
			return _feature.Get(waitTimeout);
		}

		public void SetIoTriggerParams(IoTriggerParams parameters)
		{
			_feature.Set(parameters);
		}
		#endregion
	}
}
