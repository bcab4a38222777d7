/*
 * Copies values between an implementing object and a native parameter struct, in either direction.
 */
using Thorlabs.MotionControl.XA.Private;

namespace Thorlabs.MotionControl.XA.Private
{
    internal interface ITransferNative<T> where T : struct
    {
        void PopulateFromStruct(ref T parameters);

        void PopulateStruct(ref T parameters);
    }
}
