/*
 * Declares a serializable exception, deriving directly from Exception, that holds only the
 * standard message and optional inner exception and adds no fields.
 */
using System;
using System.Runtime.Serialization;

namespace Thorlabs.MotionControl.XA
{
    [Serializable]
    public class XAConnectedProductNotSetException : Exception
    {

        public XAConnectedProductNotSetException()
        {
        }

        public XAConnectedProductNotSetException(string message) : base(message)
        {
        }

        public XAConnectedProductNotSetException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Called by the runtime serializer to rebuild the exception from stored data.
        /// </summary>
        protected XAConnectedProductNotSetException(
        SerializationInfo info,
        StreamingContext context) : base(info, context)
        {
        }
    }
}
