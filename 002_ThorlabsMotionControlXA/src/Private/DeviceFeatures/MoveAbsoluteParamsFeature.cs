/*
 * Provides get and set for absolute move parameters. Both delegate to one
 * RegularGetterSetterFeature that pairs the native MoveAbsoluteParams struct with the public type.
 */
using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
	internal class MoveAbsoluteParamsFeature : IMoveAbsoluteParams
	{
		private readonly RegularGetterSetterFeature<Structs.MoveAbsoluteParams, MoveAbsoluteParams> _feature;

		#region Constructor
		internal MoveAbsoluteParamsFeature(INativeFunctions nativeFunctions,
			uint deviceHandle,
			IDeviceErrorUtilities errorUtilities)
		{
			_feature = new RegularGetterSetterFeature<Structs.MoveAbsoluteParams, MoveAbsoluteParams>(nativeFunctions, deviceHandle, errorUtilities);
		}
		#endregion


		#region Methods
		/// <summary>
		/// The timeout is passed on unchanged; the setter takes no timeout at this level.
		/// </summary>
		public MoveAbsoluteParams GetMoveAbsoluteParams(TimeSpan waitTimeout)
		{
			return _feature.Get(waitTimeout);
		}

		public void SetMoveAbsoluteParams(MoveAbsoluteParams parameters)
		{
			_feature.Set(parameters);
		}
		#endregion
	}
}
