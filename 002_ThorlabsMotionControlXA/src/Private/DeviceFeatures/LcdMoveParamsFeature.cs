/*
 * Exposes get and set of LCD move parameters. Both calls go through a single
 * RegularGetterSetterFeature created from the handle, native functions and error utilities.
 */
using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
	internal class LcdMoveParamsFeature : ILcdMoveParams
	{
		private readonly RegularGetterSetterFeature<Structs.LcdMoveParams, LcdMoveParams> _feature;

		#region Constructor
		internal LcdMoveParamsFeature(INativeFunctions nativeFunctions,
			uint deviceHandle,
			IDeviceErrorUtilities errorUtilities)
		{
			_feature = new RegularGetterSetterFeature<Structs.LcdMoveParams, LcdMoveParams>(nativeFunctions, deviceHandle, errorUtilities);
		}
		#endregion


		#region Methods
		/// <summary>
		/// The caller's timeout is forwarded as is, with no conversion in this class.
		/// </summary>
		public LcdMoveParams GetLcdMoveParams(TimeSpan waitTimeout)
		{
			return _feature.Get(waitTimeout);
		}

		public void SetLcdMoveParams(LcdMoveParams parameters)
		{
			_feature.Set(parameters);
		}
		#endregion
	}
}
