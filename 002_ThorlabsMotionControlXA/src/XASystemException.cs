using System;
using System.Runtime.Serialization;

namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// This class extends the Exception class.
    /// </summary>
    [Serializable]
    public class XASystemException : Exception
    {
        /// <summary>
        /// Creates an instance of the XASystemException class.
        /// </summary>
        public XASystemException()
        {
        }

        /// <summary>
        /// Creates an instance of the XASystemException class in which the message is defined.
        /// </summary>
        public XASystemException(string message) : base(message)
        {
        }

        /// <summary>
        /// Creates an instance of the XASystemException class in which the message is defined and the inner exception is present.
        /// </summary>
        public XASystemException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Creates an instance of the XASystemException class in which the SerializationInfo and StreamingContext are passed
        /// </summary>
        protected XASystemException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
