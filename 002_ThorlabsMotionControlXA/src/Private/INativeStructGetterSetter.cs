/*
 * Provides one Get and Set pair for each struct type; only Get takes a wait limit, and both return
 * a ResultCode.
 */
using System;
using Thorlabs.MotionControl.XA.Private;

using Thorlabs.MotionControl.XA.Private.Structs;

namespace Thorlabs.MotionControl.XA.Private
{
    internal interface INativeStructGetterSetter<T> where T : struct
    {
        ResultCode Get(UInt32 deviceHandle, ref T nativeStruct, Int64 maxWaitInMilliseconds);

        ResultCode Set(UInt32 deviceHandle, ref T nativeStruct);

    }
}
