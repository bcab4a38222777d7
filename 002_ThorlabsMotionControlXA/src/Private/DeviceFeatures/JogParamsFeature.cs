/*
 * Gets and sets jog parameters by passing each call through to a RegularGetterSetterFeature. That
 * feature is bound to the native JogParams struct and the public JogParams type.
 */
using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
	internal class JogParamsFeature : IJogParams
	{
		/// <summary>
		/// The field is readonly and assigned once, so the wrapper's device handle cannot change
		/// after construction.
		/// </summary>
		private readonly RegularGetterSetterFeature<Structs.JogParams, JogParams> _feature;

		#region Constructor
		internal JogParamsFeature(INativeFunctions nativeFunctions,
			uint deviceHandle,
			IDeviceErrorUtilities errorUtilities)
		{
			_feature = new RegularGetterSetterFeature<Structs.JogParams, JogParams>(nativeFunctions, deviceHandle, errorUtilities);
		}
		#endregion


		#region Methods
		public JogParams GetJogParams(TimeSpan waitTimeout)
		{
			return _feature.Get(waitTimeout);
		}

		public void SetJogParams(JogParams parameters)
		{
			_feature.Set(parameters);
		}
		#endregion
	}
}
