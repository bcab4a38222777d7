/*
 * Reads limit switch parameters into a native struct within the given timeout. It then copies them
 * into a new public LimitSwitchParams through ITransferNative. The matching write is in
 * LimitSwitchParamsSetterFeature.
 */
using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
	internal class LimitSwitchParamsGetterFeature : DeviceFeature, ILimitSwitchParamsGetter
	{
		internal LimitSwitchParamsGetterFeature(INativeFunctions nativeFunctions,
			uint deviceHandle,
			IDeviceErrorUtilities errorUtilities)
			: base(deviceHandle, nativeFunctions, errorUtilities)
		{
		}

		#region Methods

		public LimitSwitchParams GetLimitSwitchParams(TimeSpan waitTimeout)
		{
			Structs.LimitSwitchParams limitSwitchParamsStruct = new Structs.LimitSwitchParams();
			// The timeout is rounded to whole milliseconds by Convert.ToInt64 before the native
			// call.
			ResultCode resultCode = _nativeFunctions.TLMC_GetLimitSwitchParams(_deviceHandle, ref limitSwitchParamsStruct, Convert.ToInt64(waitTimeout.TotalMilliseconds));
			if (resultCode != ResultCode.Success)
			{
				_errorUtilities.ProcessDeviceErrors(resultCode, @"TLMC_GetLimitSwitchParams", "Unable to get limit switch parameters.");
			}

			// The copy runs even if the call failed and error processing returned, so the result
			// then reflects the struct's starting contents.
			LimitSwitchParams limitSwitchParams = new LimitSwitchParams();
			((ITransferNative<Structs.LimitSwitchParams>)limitSwitchParams).PopulateFromStruct(ref limitSwitchParamsStruct);
			return limitSwitchParams;
		}
		#endregion
	}
}
