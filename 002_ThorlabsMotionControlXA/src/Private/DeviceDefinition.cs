/*
 * Holds a device id, transport name and native handle, set once in the constructor and exposed
 * through internal read-only properties.
 */
namespace Thorlabs.MotionControl.XA.Private
{
    internal class DeviceDefinition
    {
        private readonly string _deviceId;
        private readonly string _transport;
        /// <summary>
        /// Nothing in the class assigns this after the constructor.
        /// </summary>
        private uint _deviceHandle;

        public DeviceDefinition(string deviceId, string transport, uint deviceHandle)
        {
            _deviceId = deviceId;
            _transport = transport;
            _deviceHandle = deviceHandle;
        }

        internal string DeviceId
        {
            get { return _deviceId; }
        }

        internal string Transport
        {
            get { return _transport; }
        }

        internal uint DeviceHandle
        {
            get { return _deviceHandle; }
        }
    }
}
