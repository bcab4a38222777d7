/*
 * Gets and sets motor output parameters by forwarding each call to a single
 * RegularGetterSetterFeature. That feature is typed on the native MotorOutputParams struct and the
 * public class.
 */
using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
	internal class MotorOutputParamsFeature : IMotorOutputParams
	{
		/// <summary>
		/// Assigned once in the constructor; both methods share this instance, so there is no other
		/// state.
		/// </summary>
		private readonly RegularGetterSetterFeature<Structs.MotorOutputParams, MotorOutputParams> _feature;

		#region Constructor
		internal MotorOutputParamsFeature(INativeFunctions nativeFunctions,
			uint deviceHandle,
			IDeviceErrorUtilities errorUtilities)
		{
			_feature = new RegularGetterSetterFeature<Structs.MotorOutputParams, MotorOutputParams>(nativeFunctions, deviceHandle, errorUtilities);
		}
		#endregion


		#region Methods
		public MotorOutputParams GetMotorOutputParams(TimeSpan waitTimeout)
		{
			return _feature.Get(waitTimeout);
		}

		public void SetMotorOutputParams(MotorOutputParams parameters)
		{
			_feature.Set(parameters);
		}
		#endregion
	}
}
