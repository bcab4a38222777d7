/*
 * Drives a simulated stepper controller through its motion jobs. Each result is checked three
 * ways: the position and encoder counters read back, the status items, and the StatusItemChanged
 * notifications gathered by Listen. Positions are in device counts, and the unit checks convert
 * them at 20000 counts per mm for both distance and velocity. Timed calls take Wait. The
 * continuous moves show that a finite timeout waits for an end of move, while Timeout.Zero returns
 * at once.
 */
using System;
using System.Linq;
using Thorlabs.MotionControl.XA;
using Thorlabs.MotionControl.XA.Products;
using Xunit;
using Timeout = Thorlabs.MotionControl.XA.Timeout;

namespace MotionControlXA.Tests
{
    /// <summary>
    /// Enable, home, move, stop and jog, counters and units, on a stepper cube (20000 counts per mm).
    /// </summary>
    public class MotionTests : DeviceTests
    {
        [Fact]
        public void EnableStateIsFollowedByItsStatusItemAndAnnounced()
        {
            With<Kst201>("KST201 41000001", device =>
            {
                var raised = Listen(device);
                foreach (EnableState state in new[] { EnableState.Enabled, EnableState.Disabled })
                {
                    // The list is cleared on each pass, so the check below sees only what this
                    // state change announced.
                    raised.Clear();
                    device.SetEnableState(state, Wait);
                    Assert.Equal(state, device.GetEnableState(Wait));
                    // The Enabled status item mirrors the enable state, whichever way it was set.
                    Assert.Equal(state == EnableState.Enabled, device.GetStatusItem(StatusItemId.Enabled).GetBoolean());
                    Assert.Contains(raised.OfType<StatusItemChangedEventArgs>(), e => e.StatusItemIds.Contains(StatusItemId.Enabled));
                }
            });
        }

        [Fact]
        public void HomeAndEachMoveModeReachTheirTargetsAndAnnounceTheMotion()
        {
            With<Kst201>("KST201 41000002", device =>
            {
                device.SetEnableState(EnableState.Enabled, Wait);
                device.Move(MoveMode.Absolute, 30000, Wait);
                // Listening starts after the setup move, so the announced ids below come from
                // homing onward.
                var raised = Listen(device);

                device.Home(Wait);
                // Homing resets the counter from 30000 to 0.
                Assert.Equal(0, device.GetPositionCounter(Wait));
                Assert.True(device.GetStatusItem(StatusItemId.Homed).GetBoolean());

                device.Move(MoveMode.Absolute, 100000, Wait);
                Assert.Equal(100000, device.GetStatusItem(StatusItemId.Position).GetInteger());
                device.SetMoveAbsoluteParams(new MoveAbsoluteParams { AbsolutePosition = 150000 });
                // The 0 target is not used here; the move goes to the programmed 150000.
                device.Move(MoveMode.AbsoluteToProgrammedPosition, 0, Wait);
                Assert.Equal(150000, device.GetPositionCounter(Wait));
                device.Move(MoveMode.RelativeMove, -30000, Wait);
                // Relative moves add to the current count: 150000 - 30000 = 120000, and the
                // programmed 5000 below gives 125000.
                Assert.Equal(120000, device.GetPositionCounter(Wait));
                device.SetMoveRelativeParams(new MoveRelativeParams { RelativeDistance = 5000 });
                device.Move(MoveMode.RelativeByProgrammedDistance, 0, Wait);
                Assert.Equal(125000, device.GetPositionCounter(Wait));
                // A single-step jog moves by StepSize: 125000 + 7000 = 132000, and the two reverse
                // steps give 132000 - 14000 = 118000.
                device.SetJogParams(new JogParams { Mode = JogMode.SingleStep, StepSize = 7000, MaxVelocity = 25000, Acceleration = 50000, StopMode = JogStopMode.Profiled });
                device.Move(MoveMode.JogForward, 0, Wait);
                Assert.Equal(132000, device.GetPositionCounter(Wait));
                device.Move(MoveMode.JogReverse, 0, Wait);
                device.Move(MoveMode.JogReverse, 0, Wait);
                Assert.Equal(118000, device.GetPositionCounter(Wait));

                var announced = raised.OfType<StatusItemChangedEventArgs>().SelectMany(e => e.StatusItemIds).ToList();
                // Assert.Subset takes the announced set as the superset, so each of the seven
                // listed ids must have been announced at least once.
                Assert.Subset(announced.ToHashSet(), new[] { StatusItemId.Homing, StatusItemId.Homed, StatusItemId.MovingClockwise,
                    StatusItemId.MovingCounterclockwise, StatusItemId.JoggingClockwise, StatusItemId.JoggingCounterclockwise, StatusItemId.Settled }.ToHashSet());
                Assert.True(device.GetStatusItem(StatusItemId.Settled).GetBoolean());
            });
        }

        [Fact]
        public void ContinuousMovesRunUntilStopped()
        {
            With<Kst201>("KST201 41000003", device =>
            {
                device.SetEnableState(EnableState.Enabled, Wait);
                // With Timeout.Zero the call returns without waiting, and the sleep lets the move
                // start before the status is read.
                device.Move(MoveMode.ContinuousForward, 0, Timeout.Zero);
                System.Threading.Thread.Sleep(50);
                Assert.True(device.GetStatusItem(StatusItemId.MovingClockwise).GetBoolean());
                device.Stop(StopMode.Profiled, Wait);
                int stopped = device.GetPositionCounter(Wait);
                // A forward run from 0 leaves a positive count.
                Assert.True(stopped > 0);
                // Stop with Wait returns once motion has ended, so the reading taken 20 ms later
                // must match, showing that nothing is still moving.
                System.Threading.Thread.Sleep(20);
                Assert.Equal(stopped, device.GetPositionCounter(Wait));

                device.Move(MoveMode.ContinuousReverse, 0, Timeout.Zero);
                System.Threading.Thread.Sleep(20);
                device.Stop(StopMode.Immediate, Wait);
                // The reverse run started from the stopped count, so it ends lower.
                Assert.True(device.GetPositionCounter(Wait) < stopped);
                Assert.False(device.GetStatusItem(StatusItemId.MovingCounterclockwise).GetBoolean());
            });
        }

        [Fact]
        public void WaitingForAContinuousMoveToEndTimesOutAndLeavesItRunning()
        {
            With<Kst201>("KST201 41000004", device =>
            {
                device.SetEnableState(EnableState.Enabled, Wait);
                // A continuous move has no end of move to wait for, so a 200 ms wait throws a
                // timeout and leaves the move running.
                Assert.Throws<XADeviceTimeoutException>(() => device.Move(MoveMode.ContinuousForward, 0, TimeSpan.FromMilliseconds(200)));
                Assert.True(device.GetStatusItem(StatusItemId.MovingClockwise).GetBoolean());
                // Stops the motion that the timed-out call left running, before the device is
                // closed.
                device.Stop(StopMode.Immediate, Wait);
            });
        }

        [Fact]
        public void CountersAreSetAndReadAndUnitsConvertTheSameBothWays()
        {
            With<Kst201>("KST201 41000005", device =>
            {
                // The counters take any value, negatives included, and read back unchanged.
                device.SetPositionCounter(12345);
                Assert.Equal(12345, device.GetPositionCounter(Wait));
                device.SetEncoderCounter(-678);
                Assert.Equal(-678, device.GetEncoderCounter(Wait));

                // 250000 counts / 20000 per mm = 12.5 mm, and the reverse call gives 250000 back.
                UnitConversionResult distance = device.FromDeviceUnitToPhysical(ScaleType.Distance, 250000);
                Assert.Equal((12.5, Unit.Millimetres), (distance.Value, distance.UnitType));
                Assert.Equal(250000, device.FromPhysicalToDeviceUnit(ScaleType.Distance, Unit.Millimetres, 12.5));
                // Velocity uses the same scale: 50000 / 20000 = 2.5 in millimetres, and the
                // reverse call gives 50000.
                Assert.Equal(2.5, device.FromDeviceUnitToPhysical(ScaleType.Velocity, 50000).Value);
                Assert.Equal(50000, device.FromPhysicalToDeviceUnit(ScaleType.Velocity, Unit.Millimetres, 2.5));
                Assert.Equal(Unit.Millimetres, device.GetPreferredPhysicalUnit(ScaleType.Velocity));
            });
        }
    }
}
