/*
 * Holds one settable boolean property and no other state or behaviour.
 */
namespace Thorlabs.MotionControl.XA.Private
{
    class ErrorInfo
    {
        public bool MyProperty { get; set; }
    }
}
