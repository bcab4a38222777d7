/*
 * Gets and sets LCD display parameters by delegating to one RegularGetterSetterFeature. That
 * feature pairs the native LcdDisplayParams struct with the public type.
 */
using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
	internal class LcdDisplayParamsFeature : ILcdDisplayParams
	{
		private readonly RegularGetterSetterFeature<Structs.LcdDisplayParams, LcdDisplayParams> _feature;

		#region Constructor
		internal LcdDisplayParamsFeature(INativeFunctions nativeFunctions,
			uint deviceHandle,
			IDeviceErrorUtilities errorUtilities)
		{
			_feature = new RegularGetterSetterFeature<Structs.LcdDisplayParams, LcdDisplayParams>(nativeFunctions, deviceHandle, errorUtilities);
		}
		#endregion


		#region Methods
		/// <summary>
		/// The timeout is handed on unchanged; the setter takes none at this level.
		/// </summary>
		public LcdDisplayParams GetLcdDisplayParams(TimeSpan waitTimeout)
		{
			return _feature.Get(waitTimeout);
		}

		public void SetLcdDisplayParams(LcdDisplayParams parameters)
		{
			_feature.Set(parameters);
		}
		#endregion
	}
}
