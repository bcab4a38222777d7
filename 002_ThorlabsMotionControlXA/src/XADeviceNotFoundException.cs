/*
 * Declares a serializable exception, deriving directly from Exception, with the three usual
 * constructors plus the serialization constructor and no extra state.
 */
using System;
using System.Runtime.Serialization;

namespace Thorlabs.MotionControl.XA
{
    [Serializable]
    public class XADeviceNotFoundException : Exception
    {
        public XADeviceNotFoundException()
        {
        }

        public XADeviceNotFoundException(string message) : base(message)
        {
        }

        public XADeviceNotFoundException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Lets the runtime serializer restore the exception's base state.
        /// </summary>
        protected XADeviceNotFoundException(
        SerializationInfo info,
        StreamingContext context) : base(info, context)
        {
        }
    }
}
