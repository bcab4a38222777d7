/*
 * Round-trips every parameter block through a fresh simulated device: read the current block, give
 * each settable field a different value, write it, read it again and compare field by field.
 * Blocks builds one theory row per block, each with its own serial number and, where needed, a
 * logical channel. Each row packs the round trip as a delegate that takes the test instance,
 * because MemberData is static while With needs the instance's started system. Sample and Fill
 * make the new values, and Settable and Fields decide what is compared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Thorlabs.MotionControl.XA;
using Thorlabs.MotionControl.XA.Piezo;
using Thorlabs.MotionControl.XA.Products;
using Xunit;

namespace MotionControlXA.Tests
{
    /// <summary>
    /// The parameter blocks: each Get returns what its Set gave the device, field by field.
    /// </summary>
    public class ParameterTests : DeviceTests
    {
        /// <summary>
        /// Returns an xUnit row holding a display name and a delegate. T is the device class
        /// opened, TValue is the block, and get and set call its pair of methods. Nothing touches a
        /// device until the theory calls the delegate.
        /// </summary>
        static object[] Block<T, TValue>(string description, Func<T, TValue> get, Action<T, TValue> set, int channel = 0)
            where T : class, IDevice
        {
            // The block argument is only carried into the assertion tuples, so a failing field
            // names its block.
            Action<ParameterTests, string> roundTrip = (test, block) => test.With<T>(description, device =>
            {
                // A block starts from what the device holds, as a caller's change does, and changes it.
                TValue first = get(device);
                // Classes are filled in place, so Fill works on its own read while first keeps the
                // values to compare. Value types, whether enums or numbers, get one Sample with
                // seed 3; for example, an int 10 becomes 13.
                TValue value = typeof(TValue).IsClass ? Fill(get(device)) : (TValue)Sample(typeof(TValue), first, 3);
                // Guards the test itself: if the new value equalled the old one, the round trip
                // would pass without proving that Set did anything.
                Assert.NotEqual(Fields(first), Fields(value));
                set(device, value);
                TValue read = get(device);
                // Value types are compared whole. Classes are compared one settable property at a
                // time, and the tuple carries the block and property name into any failure
                // message.
                if (!typeof(TValue).IsClass)
                    Assert.Equal(value, read);
                else
                    foreach (PropertyInfo p in Settable(typeof(TValue)))
                        Assert.Equal((block, p.Name, p.GetValue(value)), (block, p.Name, p.GetValue(read)));
            }, channel);
            // The display name is the block type, then "of", then the simulation description, so
            // each theory case can be told apart.
            return new object[] { typeof(TValue).Name + " of " + description, roundTrip };
        }

        /// <summary>
        /// Only properties with a public setter count; read-only ones are neither filled nor
        /// compared.
        /// </summary>
        static IEnumerable<PropertyInfo> Settable(Type type) => type.GetProperties().Where(p => p.SetMethod != null && p.SetMethod.IsPublic);

        /// <summary>
        /// A value type becomes a one-element array, so both kinds compare as arrays.
        /// </summary>
        static object[] Fields(object block) =>
            block.GetType().IsClass ? Settable(block.GetType()).Select(p => p.GetValue(block)).ToArray() : new[] { block };

        /// <summary>
        /// A value other than the current one: an enum member further on, or a number seed higher.
        /// </summary>
        static object Sample(Type type, object current, int seed)
        {
            // Numbers go through Int64, add the seed, and convert back to their own type; for
            // example, a short 100 with seed 3 becomes 103.
            if (!type.IsEnum)
                return Convert.ChangeType(Convert.ToInt64(current) + seed, type);
            Array members = Enum.GetValues(type);
            // The step 1 + seed % (n - 1) lies between 1 and n - 1, so when current is one of the
            // members the result is never current itself. With 4 members, current at index 0 and
            // seed 3, this gives (0 + 1 + 0) % 4 = 1; seed 4 gives 2.
            return members.GetValue((Array.IndexOf(members, current) + 1 + seed % (members.Length - 1)) % members.Length);
        }

        /// <summary>
        /// Gives every settable field of the block a new value of its own.
        /// </summary>
        static T Fill<T>(T block)
        {
            // The seed rises for each property, so fields of the same type get different values;
            // for example, three int fields at 0 become 3, 4 and 5.
            int seed = 3;
            foreach (PropertyInfo p in Settable(typeof(T)))
                p.SetValue(block, Sample(p.PropertyType, p.GetValue(block), seed++));
            return block;
        }

        /// <summary>
        /// Each row uses its own serial, so every round trip runs on a fresh simulation. A trailing
        /// channel number opens that logical channel; for example, 2 gives 43000015-2.
        /// </summary>
        public static IEnumerable<object[]> Blocks()
        {
            yield return Block<Kst201, VelocityParams>("KST201 43000001", d => d.GetVelocityParams(Wait), (d, v) => d.SetVelocityParams(v));
            yield return Block<Kst201, JogParams>("KST201 43000002", d => d.GetJogParams(Wait), (d, v) => d.SetJogParams(v));
            yield return Block<Kst201, HomeParams>("KST201 43000003", d => d.GetHomeParams(Wait), (d, v) => d.SetHomeParams(v));
            yield return Block<Kst201, GeneralMoveParams>("KST201 43000004", d => d.GetGeneralMoveParams(Wait), (d, v) => d.SetGeneralMoveParams(v));
            yield return Block<Kst201, MoveAbsoluteParams>("KST201 43000005", d => d.GetMoveAbsoluteParams(Wait), (d, v) => d.SetMoveAbsoluteParams(v));
            yield return Block<Kst201, MoveRelativeParams>("KST201 43000006", d => d.GetMoveRelativeParams(Wait), (d, v) => d.SetMoveRelativeParams(v));
            yield return Block<Kst201, LimitSwitchParams>("KST201 43000007", d => d.GetLimitSwitchParams(Wait), (d, v) => d.SetLimitSwitchParams(v));
            yield return Block<Kst201, PowerParams>("KST201 43000008", d => d.GetPowerParams(Wait), (d, v) => d.SetPowerParams(v));
            yield return Block<Kst201, KcubeMmiParams>("KST201 43000009", d => d.GetKcubeMmiParams(Wait), (d, v) => d.SetKcubeMmiParams(v));
            yield return Block<Kst201, KcubePositionTriggerParams>("KST201 43000010", d => d.GetKcubePositionTriggerParams(Wait), (d, v) => d.SetKcubePositionTriggerParams(v));
            yield return Block<Kst201, KcubeIoTriggerParams>("KST201 43000011", d => d.GetKcubeIoTriggerParams(Wait), (d, v) => d.SetKcubeIoTriggerParams(v));
            // Among these stepper rows, only the BowIndex setter takes Wait; the others are called
            // without a timeout.
            yield return Block<Kst201, BowIndex>("KST201 43000012", d => d.GetBowIndex(Wait), (d, v) => d.SetBowIndex(v, Wait));
            yield return Block<Kst201, DigitalOutputStates>("KST201 43000013", d => d.GetDigitalOutputStates(Wait), (d, v) => d.SetDigitalOutputStates(v));
            yield return Block<Kst201, KcubeMmiLockState>("KST201 43000014", d => d.GetKcubeMmiLockState(Wait), (d, v) => d.SetKcubeMmiLockState(v));
            yield return Block<Bsc20xLogicalChannel, StepperLoopParams>("BSC203 43000015", d => d.GetStepperLoopParams(Wait), (d, v) => d.SetStepperLoopParams(v), 2);
            yield return Block<Bsc20xLogicalChannel, JoystickParams>("BSC203 43000016", d => d.GetJoystickParams(Wait), (d, v) => d.SetJoystickParams(v), 3);
            yield return Block<LinearTranslationStage, PotentiometerParams>("LTS150 43000017", d => d.GetPotentiometerParams(Wait), (d, v) => d.SetPotentiometerParams(v));
            yield return Block<LinearTranslationStage, ButtonParams>("LTS300 43000018", d => d.GetButtonParams(Wait), (d, v) => d.SetButtonParams(v));
            yield return Block<Bbd30x, LcdDisplayParams>("BBD302 43000019", d => d.GetLcdDisplayParams(Wait), (d, v) => d.SetLcdDisplayParams(v));
            // Port-specific blocks read and write the same port, so the round trip compares like
            // with like.
            yield return Block<Bbd30x, IoConfigurationParams>("BBD302 43000020", d => d.GetIoConfigurationParams(IoPortNumber.Port2, Wait), (d, v) => d.SetIoConfigurationParams(IoPortNumber.Port2, v));
            yield return Block<Bbd30x, AnalogMonitorConfigurationParams>("BBD302 43000021", d => d.GetAnalogMonitorConfigurationParams(AnalogMonitorNumber.Monitor2, Wait), (d, v) => d.SetAnalogMonitorConfigurationParams(AnalogMonitorNumber.Monitor2, v));
            yield return Block<Bbd30x, AuxIoPortMode>("BBD302 43000022", d => d.GetAuxIoPortMode(AuxIoPortNumber.Port3, Wait), (d, v) => d.SetAuxIoPortMode(AuxIoPortNumber.Port3, v));
            // A plain int block, for which Sample adds 3 to the current value.
            yield return Block<Bbd30x, int>("BBD302 43000023", d => d.GetAuxIoSoftwareStates(Wait), (d, v) => d.SetAuxIoSoftwareStates(v));
            yield return Block<Bbd30xLogicalChannel, LcdMoveParams>("BBD302 43000024", d => d.GetLcdMoveParams(Wait), (d, v) => d.SetLcdMoveParams(v), 1);
            yield return Block<Bbd30xLogicalChannel, IoTriggerParams>("BBD302 43000025", d => d.GetIoTriggerParams(Wait), (d, v) => d.SetIoTriggerParams(v), 2);
            yield return Block<Bbd30xLogicalChannel, IoPositionTriggerEnableState>("BBD302 43000026", d => d.GetIoPositionTriggerEnableState(Wait), (d, v) => d.SetIoPositionTriggerEnableState(v, Wait), 1);
            yield return Block<Bbd30xLogicalChannel, ProfileModeParams>("BBD302 43000027", d => d.GetProfileModeParams(Wait), (d, v) => d.SetProfileModeParams(v), 1);
            yield return Block<Bbd30xLogicalChannel, CurrentLoopParams>("BBD302 43000028", d => d.GetCurrentLoopParams(CurrentLoopScenario.Settled, Wait), (d, v) => d.SetCurrentLoopParams(CurrentLoopScenario.Settled, v), 1);
            // The full names tell apart the two position loop blocks: this one and the piezo one
            // further down.
            yield return Block<Bbd30xLogicalChannel, Thorlabs.MotionControl.XA.PositionLoopParams>("BBD302 43000029", d => d.GetPositionLoopParams(PositionLoopScenario.Accelerating, Wait), (d, v) => d.SetPositionLoopParams(PositionLoopScenario.Accelerating, v), 1);
            yield return Block<Bbd30xLogicalChannel, StageAxisParams>("BBD302 43000030", d => d.GetStageAxisParams(Wait), (d, v) => d.SetStageAxisParams(v), 2);
            yield return Block<Bbd30xLogicalChannel, TrackSettleParams>("BBD302 43000031", d => d.GetTrackSettleParams(Wait), (d, v) => d.SetTrackSettleParams(v), 1);
            yield return Block<Kdc101, DcPidParams>("KDC101 43000032", d => d.GetDcPidParams(Wait), (d, v) => d.SetDcPidParams(v));
            yield return Block<Kbd101, MotorOutputParams>("KBD101 43000033", d => d.GetMotorOutputParams(Wait), (d, v) => d.SetMotorOutputParams(v));
            yield return Block<Tbd001, TriggerParamsForDcBrushless>("TBD001 43000034", d => d.GetTriggerParamsForDcBrushless(Wait), (d, v) => d.SetTriggerParamsForDcBrushless(v));
            yield return Block<Bpc301, SlewRateParams>("BPC301 43000035", d => d.GetSlewRateParams(Wait), (d, v) => d.SetSlewRateParams(v));
            yield return Block<Bpc301, Thorlabs.MotionControl.XA.Piezo.PositionLoopParams>("BPC301 43000036", d => d.GetPositionLoopParams(Wait), (d, v) => d.SetPositionLoopParams(v));
            yield return Block<Bpc301, OutputVoltageControlSourceParams>("BPC301 43000037", d => d.GetOutputVoltageControlSourceParams(Wait), (d, v) => d.SetOutputVoltageControlSourceParams(v));
            yield return Block<Bpc301, PositionControlMode>("BPC301 43000038", d => d.GetPositionControlMode(Wait), (d, v) => d.SetPositionControlMode(v, Wait));
            yield return Block<Bpc301, short>("BPC301 43000039", d => d.GetOutputVoltage(Wait), (d, v) => d.SetOutputVoltage(v));
            yield return Block<Bpc301, short>("BPC301 43000040", d => d.GetPosition(Wait), (d, v) => d.SetPosition(v));
            yield return Block<Bpc301, int>("BPC301 43000041", d => d.GetMaxTravel(Wait), (d, v) => d.SetMaxTravel(v));
            yield return Block<Kpc101, KpcIoSettingsParams>("KPC101 43000042", d => d.GetIoSettingsParams(Wait), (d, v) => d.SetIoSettingsParams(v));
            yield return Block<Kpc101, KpcIoTriggerParams>("KPC101 43000043", d => d.GetKpcIoTriggerParams(Wait), (d, v) => d.SetKpcIoTriggerParams(v));
            yield return Block<Kpc101, KpcMmiParams>("KPC101 43000044", d => d.GetKpcMmiParams(Wait), (d, v) => d.SetKpcMmiParams(v));
            yield return Block<Kpz101, OutputWaveformParams>("KPZ101 43000045", d => d.GetOutputWaveformParams(Wait), (d, v) => d.SetOutputWaveformParams(v));
        }

        /// <summary>
        /// Runs each row, handing roundTrip this instance so that With uses its started system.
        /// </summary>
        [Theory]
        [MemberData(nameof(Blocks))]
        public void EachParameterBlockReadsBackWhatWasSet(string block, Action<ParameterTests, string> roundTrip) => roundTrip(this, block);
        [Fact]
        public void PersistedParamsLoadBackAndFactoryDefaultsAreRestored()
        {
            // Velocities here are in counts, so 30000 is 1.5 at 20000 counts per mm.
            With<Kst201>("KST201 43000046", device =>
            {
                device.SetVelocityParams(new VelocityParams { MaxVelocity = 30000, Acceleration = 40000 });
                // Persists 30000, and then a different 10000 is set, so the load must bring the
                // stored value back.
                device.PersistParams(ParameterGroupId.Unspecified);
                device.SetVelocityParams(new VelocityParams { MaxVelocity = 10000, Acceleration = 40000 });
                device.LoadParams();
                Assert.Equal(30000, device.GetVelocityParams(Wait).MaxVelocity);
                // Factory defaults replace both the persisted value and the one last set.
                device.RestoreFactoryDefaults();
                Assert.Equal(25000, device.GetVelocityParams(Wait).MaxVelocity); // half of 2.5 mm/s, at 20000 counts per mm
            });
        }

        [Fact]
        public void ReadOnlyBlocksReadTheDeviceState()
        {
            With<Kdc101>("KDC101 43000047", device =>
            {
                device.SetEnableState(EnableState.Enabled, Wait);
                device.Move(MoveMode.Absolute, 30000, Wait);
                UniversalStatus status = device.GetUniversalStatus(Wait);
                Assert.Equal(30000, status.Position);
                // After an enabled move has ended, the bits are exactly Enabled, Connected and
                // Settled, and the bits-only call agrees.
                Assert.Equal(UniversalStatusBits.Enabled | UniversalStatusBits.Connected | UniversalStatusBits.Settled, status.StatusBits);
                Assert.Equal(status.StatusBits, device.GetUniversalStatusBits(Wait));
            });
            With<Kst201>("KST201 43000048", device =>
            {
                device.SetEnableState(EnableState.Enabled, Wait);
                device.SetEncoderCounter(-500);
                device.Move(MoveMode.RelativeMove, 2000, Wait);
                StepperStatus status = device.GetStepperStatus(Wait);
                // The encoder moves along with the position: -500 + 2000 = 1500, while the
                // position goes from 0 to 2000.
                Assert.Equal((2000, 1500, StepperStatusBits.Enabled), (status.Position, status.EncoderCount, status.StatusBits));
            });
            With<Bpc301>("BPC301 43000049", device =>
            {
                device.SetPositionControlMode(PositionControlMode.ClosedLoop, Wait);
                device.SetOutputVoltage(1200);
                PiezoStatus status = device.GetPiezoStatus(Wait);
                // In closed loop, an output of 1200 is also reported as the position 1200.
                Assert.Equal((1200, (short)1200), (status.Position, status.OutputVoltage));
                PiezoStatusBits bits = PiezoStatusBits.ActuatorConnected | PiezoStatusBits.ExternalStrainGaugeConnected | PiezoStatusBits.ClosedLoopPositionControl;
                Assert.Equal(bits, status.StatusBits);
                Assert.Equal(bits, device.GetPiezoStatusBits(Wait));
            });
        }
    }
}
