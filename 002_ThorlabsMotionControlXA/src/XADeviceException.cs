/*
 * Declares a serializable exception that records the identifier of the device involved. Each
 * constructor except the serialization one stores that identifier, and callers then read it
 * through DeviceId.
 */
using System;
using System.Runtime.Serialization;

namespace Thorlabs.MotionControl.XA
{
    [Serializable]
    public class XADeviceException : Exception
    {
        private string _deviceId;

        /// <summary>
        /// Visible only within the assembly; leaves Message at the default text supplied by
        /// Exception.
        /// </summary>
        internal XADeviceException(string deviceId)
        {
            _deviceId = deviceId;
        }


        public XADeviceException(string deviceId, string message) : base(message)
        {
            _deviceId = deviceId;
        }

        public XADeviceException(string deviceId, string message, Exception inner) : base(message, inner)
        {
            _deviceId = deviceId;
        }

        protected XADeviceException(
        SerializationInfo info,
        StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Read-only, so the identifier can be set only through a constructor.
        /// </summary>
        public string DeviceId
        {
            get => _deviceId;
        }
    }
}
