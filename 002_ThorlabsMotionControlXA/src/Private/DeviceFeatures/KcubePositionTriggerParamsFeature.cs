/*
 * Offers get and set for K-Cube position trigger parameters. Both calls forward to a single
 * RegularGetterSetterFeature typed on the native KcubePositionTriggerParams struct and its public
 * counterpart.
 */
using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
	internal class KcubePositionTriggerParamsFeature : IKcubePositionTriggerParams
	{
		/// <summary>
		/// Readonly and set once in the constructor, so both methods always use the same device
		/// handle and error utilities.
		/// </summary>
		private readonly RegularGetterSetterFeature<Structs.KcubePositionTriggerParams, KcubePositionTriggerParams> _feature;

		#region Constructor
		internal KcubePositionTriggerParamsFeature(INativeFunctions nativeFunctions,
			uint deviceHandle,
			IDeviceErrorUtilities errorUtilities)
		{
			_feature = new RegularGetterSetterFeature<Structs.KcubePositionTriggerParams, KcubePositionTriggerParams>(nativeFunctions, deviceHandle, errorUtilities);
		}
		#endregion


		#region Methods
		public KcubePositionTriggerParams GetKcubePositionTriggerParams(TimeSpan waitTimeout)
		{
			return _feature.Get(waitTimeout);
		}

		public void SetKcubePositionTriggerParams(KcubePositionTriggerParams parameters)
		{
			_feature.Set(parameters);
		}
		#endregion
	}
}
