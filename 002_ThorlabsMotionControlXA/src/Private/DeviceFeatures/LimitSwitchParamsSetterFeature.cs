/*
 * Writes limit switch parameters: a new native struct is filled from the caller's
 * LimitSwitchParams through ITransferNative. The struct is then sent by ref in one native call
 * with no timeout.
 */
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
	internal class LimitSwitchParamsSetterFeature : DeviceFeature, ILimitSwitchParamsSetter
	{
		internal LimitSwitchParamsSetterFeature(INativeFunctions nativeFunctions,
			uint deviceHandle,
			IDeviceErrorUtilities errorUtilities)
			: base(deviceHandle, nativeFunctions, errorUtilities)
		{
		}

		#region Methods
		public void SetLimitSwitchParams(LimitSwitchParams parameters)
		{
			// A null parameters argument throws NullReferenceException at PopulateStruct, before
			// any native call.
			Structs.LimitSwitchParams deviceStruct = new Structs.LimitSwitchParams();
			((ITransferNative<Structs.LimitSwitchParams>)parameters).PopulateStruct(ref deviceStruct);

			ResultCode resultCode = _nativeFunctions.TLMC_SetLimitSwitchParams(_deviceHandle, ref deviceStruct);
			if (resultCode != ResultCode.Success)
			{
				_errorUtilities.ProcessDeviceErrors(resultCode, @"TLMC_SetLimitSwitchParams", "Unable to set limit switch parameters.");
			}
		}
		#endregion
	}
}
