using System;
using System.Collections.Generic;
using Thorlabs.MotionControl.XA;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace MotionControlXA.Tests
{
    /// <summary>
    /// Base of the device-job tests: a started system, and one simulated device per test.
    /// </summary>
    public abstract class DeviceTests
    {
        protected static readonly TimeSpan Wait = TimeSpan.FromSeconds(1);

        protected readonly SystemManager _system = SystemManager.Create();

        protected DeviceTests()
        {
            _system.Startup();
        }

        /// <summary>
        /// Creates the simulation "PartNumber SerialNumber", opens it (or its logical channel), runs
        /// the job on it, then closes and removes it.
        /// </summary>
        internal void With<T>(string description, Action<T> job, int channel = 0) where T : class, IDevice
        {
            _system.CreateSimulation(description);
            try
            {
                string deviceId = description.Split(' ')[1] + (channel > 0 ? "-" + channel : "");
                using (T device = _system.OpenDevice<T>(deviceId, null, OperatingModes.Default))
                {
                    job(device);
                }
            }
            finally
            {
                _system.RemoveSimulation(description);
            }
        }

        /// <summary>
        /// Everything the device announces from now on.
        /// </summary>
        protected static List<NotificationRaisedEventArgs> Listen(INotificationRaised device)
        {
            var raised = new List<NotificationRaisedEventArgs>();
            device.NotificationRaised += (sender, e) => raised.Add(e);
            return raised;
        }
    }
}
