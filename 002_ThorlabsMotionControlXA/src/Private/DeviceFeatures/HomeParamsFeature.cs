/*
 * Gets and sets homing parameters by forwarding each call to a shared RegularGetterSetterFeature.
 * That feature is built for the native HomeParams struct and its public counterpart.
 */
using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
	internal class HomeParamsFeature : IHomeParams
	{
		/// <summary>
		/// Created once in the constructor and reused by both methods, so get and set share one
		/// handle and one set of error utilities.
		/// </summary>
		private readonly RegularGetterSetterFeature<Structs.HomeParams, HomeParams> _feature;

		#region Constructor
		internal HomeParamsFeature(INativeFunctions nativeFunctions,
			uint deviceHandle,
			IDeviceErrorUtilities errorUtilities)
		{
			_feature = new RegularGetterSetterFeature<Structs.HomeParams, HomeParams>(nativeFunctions, deviceHandle, errorUtilities);
		}
		#endregion


		#region Methods
		public HomeParams GetHomeParams(TimeSpan waitTimeout)
		{
			return _feature.Get(waitTimeout);
		}

		public void SetHomeParams(HomeParams parameters)
		{
			_feature.Set(parameters);
		}
		#endregion
	}
}
