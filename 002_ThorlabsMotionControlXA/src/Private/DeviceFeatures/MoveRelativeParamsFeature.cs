/*
 * Gets and sets relative move parameters through a single RegularGetterSetterFeature. That feature
 * is created in the constructor for the native MoveRelativeParams struct and its public
 * counterpart.
 */
using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
	internal class MoveRelativeParamsFeature : IMoveRelativeParams
	{
		private readonly RegularGetterSetterFeature<Structs.MoveRelativeParams, MoveRelativeParams> _feature;

		#region Constructor
		internal MoveRelativeParamsFeature(INativeFunctions nativeFunctions,
			uint deviceHandle,
			IDeviceErrorUtilities errorUtilities)
		{
			_feature = new RegularGetterSetterFeature<Structs.MoveRelativeParams, MoveRelativeParams>(nativeFunctions, deviceHandle, errorUtilities);
		}
		#endregion


		#region Methods
		/// <summary>
		/// Only the getter accepts a timeout here, and it is forwarded without conversion.
		/// </summary>
		public MoveRelativeParams GetMoveRelativeParams(TimeSpan waitTimeout)
		{
			return _feature.Get(waitTimeout);
		}

		public void SetMoveRelativeParams(MoveRelativeParams parameters)
		{
			_feature.Set(parameters);
		}
		#endregion
	}
}
