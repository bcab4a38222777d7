/*
 * Gets and sets general move parameters by delegating both calls to one
 * RegularGetterSetterFeature. That feature is typed on the native struct and the public parameters
 * type, and the class holds no other state.
 */
using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
	internal class GeneralMoveParamsFeature : IGeneralMoveParams
	{
		private readonly RegularGetterSetterFeature<Structs.GeneralMoveParams, GeneralMoveParams> _feature;

		#region Constructor
		internal GeneralMoveParamsFeature(INativeFunctions nativeFunctions,
			uint deviceHandle,
			IDeviceErrorUtilities errorUtilities)
		{
			_feature = new RegularGetterSetterFeature<Structs.GeneralMoveParams, GeneralMoveParams>(nativeFunctions, deviceHandle, errorUtilities);
		}
		#endregion


		#region Methods
		/// <summary>
		/// The caller's timeout is forwarded unchanged; this class adds no conversion or checking
		/// of its own.
		/// </summary>
		public GeneralMoveParams GetGeneralMoveParams(TimeSpan waitTimeout)
		{
			return _feature.Get(waitTimeout);
		}

		public void SetGeneralMoveParams(GeneralMoveParams parameters)
		{
			_feature.Set(parameters);
		}
		#endregion
	}
}
