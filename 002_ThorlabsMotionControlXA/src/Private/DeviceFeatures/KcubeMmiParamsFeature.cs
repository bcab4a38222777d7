/*
 * Gets and sets K-Cube MMI parameters through one RegularGetterSetterFeature. That feature is
 * created in the constructor for the native struct and the public KcubeMmiParams type.
 */
using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
	internal class KcubeMmiParamsFeature : IKcubeMmiParams
	{
		private readonly RegularGetterSetterFeature<Structs.KcubeMmiParams, KcubeMmiParams> _feature;

		#region Constructor
		internal KcubeMmiParamsFeature(INativeFunctions nativeFunctions,
			uint deviceHandle,
			IDeviceErrorUtilities errorUtilities)
		{
			_feature = new RegularGetterSetterFeature<Structs.KcubeMmiParams, KcubeMmiParams>(nativeFunctions, deviceHandle, errorUtilities);
		}
		#endregion


		#region Methods
		/// <summary>
		/// The timeout passes through unchanged; only the getter accepts one.
		/// </summary>
		public KcubeMmiParams GetKcubeMmiParams(TimeSpan waitTimeout)
		{
			return _feature.Get(waitTimeout);
		}

		public void SetKcubeMmiParams(KcubeMmiParams parameters)
		{
			_feature.Set(parameters);
		}
		#endregion
	}
}
