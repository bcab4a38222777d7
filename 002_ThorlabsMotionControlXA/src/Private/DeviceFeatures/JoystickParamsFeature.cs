/*
 * Wraps get and set of joystick parameters around a single RegularGetterSetterFeature. That
 * feature is typed on the native struct and the public JoystickParams class.
 */
using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
	internal class JoystickParamsFeature : IJoystickParams
	{
		private readonly RegularGetterSetterFeature<Structs.JoystickParams, JoystickParams> _feature;

		#region Constructor
		internal JoystickParamsFeature(INativeFunctions nativeFunctions,
			uint deviceHandle,
			IDeviceErrorUtilities errorUtilities)
		{
			_feature = new RegularGetterSetterFeature<Structs.JoystickParams, JoystickParams>(nativeFunctions, deviceHandle, errorUtilities);
		}
		#endregion


		#region Methods
		/// <summary>
		/// The caller's timeout is forwarded unchanged; this class does no conversion or error
		/// checking of its own.
		/// </summary>
		public JoystickParams GetJoystickParams(TimeSpan waitTimeout)
		{
			return _feature.Get(waitTimeout);
		}

		public void SetJoystickParams(JoystickParams parameters)
		{
			_feature.Set(parameters);
		}
		#endregion
	}
}
