/*
 * Exposes get and set of stepper loop parameters. Both calls are delegated to one
 * RegularGetterSetterFeature typed on the native StepperLoopParams struct and the public type.
 */
using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
	internal class StepperLoopParamsFeature : IStepperLoopParams
	{
		/// <summary>
		/// Readonly and built once, so get and set always go to the same device handle.
		/// </summary>
		private readonly RegularGetterSetterFeature<Structs.StepperLoopParams, StepperLoopParams> _feature;

		#region Constructor
		internal StepperLoopParamsFeature(INativeFunctions nativeFunctions,
			uint deviceHandle,
			IDeviceErrorUtilities errorUtilities)
		{
			_feature = new RegularGetterSetterFeature<Structs.StepperLoopParams, StepperLoopParams>(nativeFunctions, deviceHandle, errorUtilities);
		}
		#endregion


		#region Methods
		public StepperLoopParams GetStepperLoopParams(TimeSpan waitTimeout)
		{
			return _feature.Get(waitTimeout);
		}

		public void SetStepperLoopParams(StepperLoopParams parameters)
		{
			_feature.Set(parameters);
		}
		#endregion
	}
}
