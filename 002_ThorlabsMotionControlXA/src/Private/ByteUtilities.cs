/*
 * Converts a byte to a boolean: zero gives false, any other value true.
 */
namespace Thorlabs.MotionControl.XA.Private
{
    internal class ByteUtilities
    {
        internal const byte zeroByteValue = 0;

        internal bool ByteToBoolean(byte value)
        {
            return value != zeroByteValue;
        }
    }
}
