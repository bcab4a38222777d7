/*
 * Declares a serializable exception type with no fields of its own, so its message and inner
 * exception carry all the detail about the failure.
 */
using System;
using System.Runtime.Serialization;

namespace Thorlabs.MotionControl.XA
{
    [Serializable]
    public class XADeviceTimeoutException : Exception
    {
        public XADeviceTimeoutException()
        {
        }

        public XADeviceTimeoutException(string message) : base(message)
        {
        }

        public XADeviceTimeoutException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Used during deserialization to restore the base Exception data.
        /// </summary>
        protected XADeviceTimeoutException(
        SerializationInfo info,
        StreamingContext context) : base(info, context)
        {
        }
    }
}
