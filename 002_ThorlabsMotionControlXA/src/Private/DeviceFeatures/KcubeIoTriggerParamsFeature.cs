/*
 * Exposes get and set for K-Cube I/O trigger parameters. Both calls are delegated to one
 * RegularGetterSetterFeature pairing the native KcubeIoTriggerParams struct with the public type.
 */
using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    internal class KcubeIoTriggerParamsFeature : IKcubeIoTriggerParams
	{
		/// <summary>
		/// Built once in the constructor; both methods go through this instance and share its
		/// handle and error utilities.
		/// </summary>
		private readonly RegularGetterSetterFeature<Structs.KcubeIoTriggerParams, KcubeIoTriggerParams> _feature;

		#region Constructor
		internal KcubeIoTriggerParamsFeature(INativeFunctions nativeFunctions,
			uint deviceHandle,
			IDeviceErrorUtilities errorUtilities)
		{
			_feature = new RegularGetterSetterFeature<Structs.KcubeIoTriggerParams, KcubeIoTriggerParams>(nativeFunctions, deviceHandle, errorUtilities);
		}
		#endregion


		#region Methods
		public KcubeIoTriggerParams GetKcubeIoTriggerParams(TimeSpan waitTimeout)
		{
			return _feature.Get(waitTimeout);
		}

		public void SetKcubeIoTriggerParams(KcubeIoTriggerParams parameters)
		{
			_feature.Set(parameters);
		}
		#endregion
	}
}
