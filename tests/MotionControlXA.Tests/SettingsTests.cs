using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Thorlabs.MotionControl.XA;
using Thorlabs.MotionControl.XA.Products;
using Xunit;

namespace MotionControlXA.Tests
{
    /// <summary>
    /// The named settings of ISettingsProvider devices, as 001's settings window and tabs use them.
    /// </summary>
    public class SettingsTests : DeviceTests
    {
        [Fact]
        public void SettingsAreListedUnderPathDisplayNamesWithTheNamesTheTabsRead()
        {
            With<Kst201>("KST201 42000001", device =>
            {
                IList<Setting> settings = device.Settings.GetSettings();
                Assert.All(settings, s => Assert.Contains(SettingConfiguration.DisplayNamePathSeparator, s.DisplayName));
                Assert.Subset(settings.Select(s => s.Name).ToHashSet(), new HashSet<string> { "move.maxVelocity", "move.acceleration",
                    "jog.mode", "jog.stepSize", "jog.maxVelocity", "jog.acceleration", "jog.stopMode" });
                JsonElement modes = JsonDocument.Parse(device.Settings.GetSettingDiscreteValues("jog.mode")).RootElement;
                Assert.Equal(1, modes.GetProperty("Continuous").GetInt32());
            });
            With<Kpc101>("KPC101 42000002", device => Assert.Subset(device.Settings.GetSettings().Select(s => s.Name).ToHashSet(),
                new HashSet<string> { "strainGauge.displayMode", "strainGauge.forceCalibration", "outputVoltage.hardwareVoltageMode",
                    "travelRange.maximumTravel", "joystick.presetPosition1", "joystick.voltageStepSize" }));
            With<Kst201>("KST201 42000007", device =>
            {
                using var start = new Barrier(2);
                var lists = new IList<Setting>[2];
                Parallel.For(0, 2, i => { start.SignalAndWait(); lists[i] = device.Settings.GetSettings(); });
                Assert.Equal(lists[0], lists[1]);
            });
        }

        [Fact]
        public void SetSettingIsAnnouncedAndReadBack()
        {
            With<Kst201>("KST201 42000003", device =>
            {
                var raised = Listen(device);
                var stepSize = (EditableIntegerSetting)device.Settings.GetSettings().Single(s => s.Name == "jog.stepSize");
                stepSize.Value = 40000;

                SettingChangedEventArgs changed = Assert.Single(raised.OfType<SettingChangedEventArgs>());
                Assert.Equal((NotificationId.SettingItemChanged, "jog.stepSize"), (changed.NotificationId, changed.SettingName));
                Assert.Equal(40000, stepSize.Value);
                Assert.Equal(40000, ((EditableIntegerSetting)device.Settings.GetSetting("jog.stepSize", Wait)).Value);
                Assert.Equal(40000, device.GetJogParams(Wait).StepSize);
            });
            With<Kst201>("KST201 42000006", device =>
            {
                var stepSize = (EditableIntegerSetting)device.Settings.GetSetting("jog.stepSize", Wait);
                stepSize.Value = 40000;
                stepSize.Value = 20000;
                Assert.Equal(20000, device.GetJogParams(Wait).StepSize);
            });
        }

        [Fact]
        public void SettingsStringRoundTripsInBothFormats()
        {
            With<Kst201>("KST201 42000004", device =>
            {
                string json = device.Settings.GetSettings(SettingsStringFormat.Json, false);
                string listed = device.Settings.GetSettings(SettingsStringFormat.SemiStructured, true);
                Assert.Equal(20000, JsonDocument.Parse(json).RootElement.GetProperty("jog.stepSize").GetInt64());
                Assert.DoesNotContain("hardware.serialNumber", json);
                Assert.Contains("hardware.serialNumber, 42000004", listed);

                foreach (string saved in new[] { json, listed })
                {
                    device.Settings.SetSettings("jog.stepSize, 30000, jog.mode, 1");
                    Assert.Equal(JogMode.Continuous, device.GetJogParams(Wait).Mode);
                    device.Settings.SetSettings(saved);
                    Assert.Equal((20000L, JogMode.SingleStep), (device.GetJogParams(Wait).StepSize, device.GetJogParams(Wait).Mode));
                }
            });
        }

        [Fact]
        public void ReadOnlySettingIsRefused()
        {
            With<Kst201>("KST201 42000005", device =>
            {
                var serialNumber = Assert.IsType<ReadOnlyIntegerSetting>(device.Settings.GetSetting("hardware.serialNumber", Wait));
                Assert.Equal(42000005, serialNumber.Value);
                var refused = Assert.Throws<InvalidOperationException>(() => device.Settings.SetSettings("{\"hardware.serialNumber\": 1}"));
                Assert.Contains("read only", refused.Message);
            });
        }
    }
}
