/*
 * Declares library-level management: it raises AvailableDeviceListChanged, opens devices by id,
 * transport and OperatingModes in throwing and Try forms, and wraps startup, shutdown, simulations
 * and user log messages.
 */
using System;

namespace Thorlabs.MotionControl.XA.Private
{
    /// <summary>
    /// Interface for system management functions.
    /// </summary>
    interface ISystemManager : IDeviceList
    {
        event EventHandler<AvailableDeviceListChangedEventArgs> AvailableDeviceListChanged;

        /// <summary>
        /// Reports success through the returned bool and the out value; T must be a class
        /// implementing IDevice.
        /// </summary>
        bool TryOpenDevice<T>(String deviceId, String transport, OperatingModes operatingModes, out T openedDevice) where T : class, IDevice;

        bool TryOpenDevice(String deviceId, String transport, OperatingModes operatingModes, out IDevice openedDevice);

        T OpenDevice<T>(string deviceId, string transport, OperatingModes operatingModes) where T : class, IDevice;

        IDevice OpenDevice(string deviceId, string transport, OperatingModes operatingModes);

        void CreateSimulation(String description);

        void RemoveSimulation(String description);

        void AddUserMessageToLog(String message);


        void Shutdown();

        /// <summary>
        /// Startup with the given settings
        /// </summary>
        void Startup(String settings);

        void Startup();
    }
}
