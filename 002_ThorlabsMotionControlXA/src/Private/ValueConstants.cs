/*
 * Holds 24, the byte length of Value's storage and native layout.
 */
namespace Thorlabs.MotionControl.XA.Private
{
    class ValueConstants
    {
        internal const int ValueArrayLength = 24;
    }
}
