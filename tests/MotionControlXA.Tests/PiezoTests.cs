/*
 * Exercises the piezo controllers. Zeroing clears the output, and a full-scale output of 32767
 * converts to the set maximum voltage and travel, or to the voltage range chosen in the I/O
 * settings. On a benchtop unit, two channels are opened at once to show that each keeps its own
 * output. The output waveform switches the Active status item on and off.
 */
using System.Linq;
using Thorlabs.MotionControl.XA;
using Thorlabs.MotionControl.XA.DeviceFeatures;
using Thorlabs.MotionControl.XA.Piezo;
using Thorlabs.MotionControl.XA.Products;
using Xunit;

namespace MotionControlXA.Tests
{
    /// <summary>
    /// The piezo controllers: output and its scales, the channels of a benchtop unit, the output waveform.
    /// </summary>
    public class PiezoTests : DeviceTests
    {
        [Fact]
        public void ZeroClearsTheOutputAndTheScalesFollowMaxVoltageAndTravel()
        {
            With<Bpc301>("BPC301 44000001", device =>
            {
                var raised = Listen(device);
                device.SetOutputVoltage(16000);
                // Zeroing from 16000 brings the output to 0, sets Zeroed, and announces Zeroing
                // along the way.
                device.SetZero(Wait);
                Assert.Equal(0, device.GetOutputVoltage(Wait));
                Assert.True(device.GetStatusItem(StatusItemId.Zeroed).GetBoolean());
                Assert.Contains(raised.OfType<StatusItemChangedEventArgs>(), e => e.StatusItemIds.Contains(StatusItemId.Zeroing));

                device.SetMaxOutputVoltage(1000); // in 0.1 V
                device.SetMaxTravel(300);         // in 0.1 um
                Assert.Equal(1000, device.GetMaxOutputVoltageParams(Wait).MaxOutputVoltage);
                UnitConversionResult volts = device.FromDeviceUnitToPhysical(ScaleType.Voltage, 32767);
                UnitConversionResult travel = device.FromDeviceUnitToPhysical(ScaleType.Distance, 32767);
                // 32767 is full scale, so 1000 tenths of a volt give 100.0 V and 300 tenths of a
                // micrometre give 30.0 um.
                Assert.Equal((100.0, Unit.Volts, 30.0, Unit.Micrometres), (volts.Value, volts.UnitType, travel.Value, travel.UnitType));
            });
            With<Kpc101>("KPC101 44000002", device =>
            {
                KpcIoSettingsParams io = device.GetIoSettingsParams(Wait);
                io.VoltageRange = KpcVoltageRange.Range150Volts;
                // The voltage range lives in the I/O settings, so the whole block is read, changed
                // and written back.
                device.SetIoSettingsParams(io);
                Assert.Equal(150.0, device.FromDeviceUnitToPhysical(ScaleType.Voltage, 32767).Value);
            });
        }

        [Fact]
        public void ChannelsOfABenchtopUnitKeepTheirOwnOutput()
        {
            With<Bpc30xLogicalChannel>("BPC303 44000003", first =>
            {
                // Channel 1 is open through With, and channel 3 of the same unit opens alongside
                // it by the id 44000003-3.
                using (var third = _system.OpenDevice<Bpc30xLogicalChannel>("44000003-3", null, OperatingModes.Default))
                {
                    third.SetOutputVoltage(5000);
                    first.SetOutputVoltage(700);
                    // Each channel keeps its own output, so 700 and 5000 read back unchanged.
                    Assert.Equal(((short)700, (short)5000), (first.GetOutputVoltage(Wait), third.GetOutputVoltage(Wait)));
                }
            }, 1);
        }

        [Fact]
        public void OutputWaveformIsActiveFromStartUntilStopped()
        {
            With<Kpz101>("KPZ101 44000004", device =>
            {
                device.StartOutputWaveform();
                Assert.True(device.GetStatusItem(StatusItemId.Active).GetBoolean());
                device.StopOutputWaveform();
                Assert.False(device.GetStatusItem(StatusItemId.Active).GetBoolean());
            });
        }
    }
}
