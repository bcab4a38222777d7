/*
 * Reads and writes the device's encoder counter through native TLMC calls. Any non-success result
 * code goes to the shared error utilities, along with the native function's name and a message.
 * The read waits up to the given timeout, while the write takes no timeout.
 */
using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
	internal class EncoderCounterFeature : DeviceFeature, IEncoderCounter
	{
		public EncoderCounterFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
			: base(deviceHandle, nativeFunctions, errorUtilities)
		{
		}

		#region Methods

		public int GetEncoderCounter(TimeSpan waitTimeout)
		{
			int encoderCounter = 0;
			// Convert.ToInt64 rounds TotalMilliseconds to a whole long, so 1.5 ms is sent as 2 and
			// 2.5 ms is also sent as 2.
			ResultCode resultCode = _nativeFunctions.TLMC_GetEncoderCounter(_deviceHandle, ref encoderCounter, Convert.ToInt64(waitTimeout.TotalMilliseconds));
			if (resultCode != ResultCode.Success)
			{
				_errorUtilities.ProcessDeviceErrors(resultCode, @"TLMC_GetEncoderCounter", "Unable to get encoder counter.");
			}
			// If error processing returns instead of throwing, this is the 0 set above unless the
			// native call wrote a value.
			return encoderCounter;
		}

		public void SetEncoderCounter(int newEncoderCounter)
		{
			ResultCode resultCode = _nativeFunctions.TLMC_SetEncoderCounter(_deviceHandle, newEncoderCounter);
			if (resultCode != ResultCode.Success)
			{
				_errorUtilities.ProcessDeviceErrors(resultCode, @"TLMC_SetEncoderCounter", "Unable to set encoder counter.");
			}
		}
#endregion
	}
}
