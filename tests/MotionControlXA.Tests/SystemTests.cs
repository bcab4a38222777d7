/*
 * Checks the system-level jobs: starting and shutting down, creating and removing simulations and
 * the device-list events they raise, opening every product class by id, log subscription, and the
 * status and hardware info of an opened device. The theory rows carry a delegate that calls the
 * generic OpenDevice, because a row cannot carry a type parameter. Tests that subscribe to system
 * events unsubscribe in finally. Failed lookups are checked to throw or to return false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Thorlabs.MotionControl.XA;
using Thorlabs.MotionControl.XA.DeviceFeatures;
using Thorlabs.MotionControl.XA.Products;
using Xunit;

// The driver stand-in is one process-wide system, as the library's SystemManager is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MotionControlXA.Tests
{
    /// <summary>
    /// The system jobs, through SystemManager.Create() and the real P/Invoke path to the stand-in.
    /// </summary>
    public class SystemTests : DeviceTests
    {

        [Fact]
        public void StartupTwiceIsAcceptedAndShutdownStopsTheSystem()
        {
            // The constructor has already started the system, so this is a second Startup, which
            // is accepted.
            _system.Startup();
            _system.Shutdown();
            // After Shutdown, the system refuses new simulations until it is started again.
            Assert.Throws<InvalidOperationException>(() => _system.CreateSimulation("KDC101 27000900"));
            // Starting again restores the system, and creating and removing a simulation then
            // succeeds.
            _system.Startup();
            _system.CreateSimulation("KDC101 27000900");
            _system.RemoveSimulation("KDC101 27000900");
        }

        [Fact]
        public void SimulationAddedAndRemovedChangesTheDeviceListAndRaisesEvents()
        {
            var changes = new List<AvailableDeviceListChangedEventArgs>();
            EventHandler<AvailableDeviceListChangedEventArgs> handler = (s, e) => changes.Add(e);
            _system.AvailableDeviceListChanged += handler;
            try
            {
                // A two-channel rack lists three entries: the base unit and one logical channel
                // per bay, named serial-1 and serial-2, each of which names the base as its
                // ParentDevice.
                _system.CreateSimulation("BSC202 70000100");
                // Filtering by serial limits the check to this simulation's entries.
                DeviceInfo[] listed = _system.GetDeviceList().Where(d => d.Device.StartsWith("70000100")).ToArray();
                Assert.Equal(new[] { "70000100", "70000100-1", "70000100-2" }, listed.Select(d => d.Device));
                Assert.Equal(new[] { DeviceType.Bsc20xBaseUnit, DeviceType.Bsc20xLogicalChannel, DeviceType.Bsc20xLogicalChannel }, listed.Select(d => d.DeviceType));
                Assert.Equal("70000100", listed[2].ParentDevice);

                _system.RemoveSimulation("BSC202 70000100");
                Assert.DoesNotContain(_system.GetDeviceList(), d => d.Device.StartsWith("70000100"));
                // Added is seen for the base and Removed for the last channel, so removal also
                // announces the channels.
                Assert.Contains(changes, e => e.DeviceListChange == DeviceListChange.Added && e.DeviceInfo.Device == "70000100");
                Assert.Contains(changes, e => e.DeviceListChange == DeviceListChange.Removed && e.DeviceInfo.Device == "70000100-2");
            }
            finally
            {
                // Unsubscribing here keeps the handler from outliving the test.
                _system.AvailableDeviceListChanged -= handler;
            }
        }

        public static IEnumerable<object[]> Products()
        {
            // Each row holds the description, the id to open, and a delegate that opens it as T. A
            // logical channel's id is serial-N, as in 10000002-2.
            object[] Case<T>(string description, string deviceId) where T : class, IDevice =>
                new object[] { description, deviceId, (Func<SystemManager, string, IDevice>)((s, id) => s.OpenDevice<T>(id, null, OperatingModes.Default)) };
            yield return Case<Bbd30x>("BBD302 10000001", "10000001");
            yield return Case<Bbd30xLogicalChannel>("BBD302 10000002", "10000002-2");
            yield return Case<Bpc301>("BPC301 10000003", "10000003");
            yield return Case<Bpc30x>("BPC303 10000004", "10000004");
            yield return Case<Bpc30xLogicalChannel>("BPC303 10000005", "10000005-3");
            yield return Case<Bsc20x>("BSC203 10000006", "10000006");
            yield return Case<Bsc20xLogicalChannel>("BSC203 10000007", "10000007-1");
            yield return Case<Bsc20xv4LogicalChannel>("BSC203V4 10000008", "10000008-1");
            yield return Case<Bsc201>("BSC201 10000009", "10000009");
            yield return Case<Bsc201v4>("BSC201V4 10000010", "10000010");
            yield return Case<Kbd101>("KBD101 10000011", "10000011");
            yield return Case<Kdc101>("KDC101 10000012", "10000012");
            yield return Case<Kpz101>("KPZ101 10000013", "10000013");
            yield return Case<Kpc101>("KPC101 10000014", "10000014");
            yield return Case<Kst101>("KST101 10000015", "10000015");
            yield return Case<Kst201>("KST201 10000016", "10000016");
            yield return Case<Tbd001>("TBD001 10000017", "10000017");
            yield return Case<LinearTranslationStage>("LTS150 10000018", "10000018");
        }

        [Theory]
        [MemberData(nameof(Products))]
        public void EachProductOpensAsItsProductClass(string description, string deviceId, Func<SystemManager, string, IDevice> open)
        {
            _system.CreateSimulation(description);
            try
            {
                using (IDevice device = open(_system, deviceId))
                {
                    // The opened device reports the id it was opened by.
                    Assert.Equal(deviceId, device.DeviceId);
                }
            }
            finally
            {
                _system.RemoveSimulation(description);
            }
        }

        [Fact]
        public void LoggingSubscriptionReceivesUserMessage()
        {
            var messages = new List<string>();
            EventHandler<LogItemAddedEventArgs> handler = (s, e) => messages.Add(e.Message);
            // The Information level with default filters lets the user message through.
            _system.SubscribeToLogging(handler, LogLevel.Information, new LogCategoryFilters());
            _system.AddUserMessageToLog("hello from the test");
            _system.UnsubscribeFromLogging(handler);
            // Sent after unsubscribing, this message must not arrive, and Assert.Single below
            // proves that only the first one did.
            _system.AddUserMessageToLog("after unsubscribing");

            // Each log message is a JSON document with message and category properties, and user
            // messages are in the User category.
            var item = System.Text.Json.JsonDocument.Parse(Assert.Single(messages)).RootElement;
            Assert.Equal("hello from the test", item.GetProperty("message").GetString());
            Assert.Equal("User", item.GetProperty("category").GetString());
        }

        [Fact]
        public void StatusItemsRead()
        {
            With<Kst201>("KST201 26000100", device =>
            {
                // Reads every item, starting at index 0 and taking the full count.
                IList<StatusItem> items = device.GetStatusItems(0, device.GetStatusItemCount());
                Assert.Contains(items, i => i.Id == StatusItemId.Homed);
                // A fresh device starts disabled, at position 0.
                Assert.False(device.GetStatusItem(StatusItemId.Enabled).GetBoolean());
                Assert.Equal(0, device.GetStatusItem(StatusItemId.Position).GetInteger());
            });
        }

        [Fact]
        public void HardwareInfoTellsTheDescriptionAndDisconnectEndsConnected()
        {
            With<Kst201>("KST201 26000101", device =>
            {
                HardwareInfo info = device.GetHardwareInfo(Wait);
                // The hardware info repeats the simulation description: the part number, the
                // serial as a long, and one channel.
                Assert.Equal(("KST201", 26000101L, 1), (info.PartNumber, info.SerialNumber, info.NumChannels));
                Assert.True(device.GetStatusItem(StatusItemId.Connected).GetBoolean());
                // Disconnect clears the Connected status item, which reads true while the device
                // is open.
                device.Disconnect();
                Assert.False(device.GetStatusItem(StatusItemId.Connected).GetBoolean());
            });
        }

        [Fact]
        public void BadSimulationDescriptionIsRefused()
        {
            // An unknown part number is refused with InvalidOperationException, not with
            // ArgumentException.
            Assert.Throws<InvalidOperationException>(() => _system.CreateSimulation("NOSUCH 1"));
        }

        [Fact]
        public void UnknownDeviceIdIsNotFound()
        {
            // For an unknown id, OpenDevice throws, while TryOpenDevice returns false and a null
            // device.
            Assert.Throws<XADeviceNotFoundException>(() => _system.OpenDevice("99999999", null, OperatingModes.Default));
            Assert.False(_system.TryOpenDevice("99999999", null, OperatingModes.Default, out IDevice device));
            Assert.Null(device);
        }

        [Fact]
        public void EmptyDeviceIdIsRejected()
        {
            Assert.Throws<ArgumentException>(() => _system.OpenDevice("", null, OperatingModes.Default));
            // An empty or null id is an argument error for both calls, unlike an unknown id, so
            // TryOpenDevice throws here rather than returning false.
            Assert.Throws<ArgumentException>(() => _system.TryOpenDevice(null, null, OperatingModes.Default, out IDevice _));
        }
    }
}
