/*
 * Covers the controller jobs that sit outside the parameter blocks. These are raw bytes written to
 * a device and echoed back through PacketReceived, rack bay occupancy, and modes such as status
 * polling, flash programming and end-of-move messages.
 */
using System;
using System.Collections.Generic;
using Thorlabs.MotionControl.XA;
using Thorlabs.MotionControl.XA.Products;
using Xunit;

namespace MotionControlXA.Tests
{
    /// <summary>
    /// Raw packets, the bays of a rack, and the modes a controller is put in.
    /// </summary>
    public class PacketAndRackTests : DeviceTests
    {
        [Fact]
        public void AWrittenPacketIsEchoedToItsSubscribers()
        {
            With<Kdc101>("KDC101 46000001", device =>
            {
                var received = new List<byte[]>();
                // The handler is subscribed before writing, so the echo, which is present once
                // WriteBytes returns, is captured.
                device.PacketReceived += (sender, e) => received.Add(e.Packet);
                byte[] packet = { 0x23, 0x02, 0x01, 0x00, 0x50, 0x01 };
                device.WriteBytes(packet);
                // Exactly one echo arrives, and it matches the written bytes.
                Assert.Equal(packet, Assert.Single(received));
                RichResponse response = device.GetRichResponse();
                // After the write, the rich response gives a message id and a note counting the 6
                // bytes echoed.
                Assert.Equal((0x0223, "echoed 6 bytes"), (response.MessageId, response.Notes));
            });
        }

        [Fact]
        public void RackBaysAreOccupiedByTheFittedChannels()
        {
            With<Bsc20x>("BSC202 46000002", device =>
            {
                device.RackIdentify(2);
                // Only fitted channels occupy bays: on this two-channel unit, bay 2 is occupied
                // and bay 3 is empty.
                Assert.Equal(RackBayOccupiedState.Occupied, device.GetRackBayOccupiedState(RackBayNumber.Bay2, Wait));
                Assert.Equal(RackBayOccupiedState.Empty, device.GetRackBayOccupiedState(RackBayNumber.Bay3, Wait));
            });
        }

        [Fact]
        public void ModesAndProgrammingAreAcceptedAndAnUnknownEndOfMoveModeIsRefused()
        {
            // The trailing 2 makes With open logical channel 2 of the unit, by the id 46000003-2.
            With<Bsc20xv4LogicalChannel>("BSC203V4 46000003", device =>
            {
                device.SetStatusMode(OperatingModes.ManualStatusPolling);
                device.RequestStatus(Wait);
                device.SendNoFlashProgramming();
                device.SendYesFlashProgramming();
                device.SetActuatorType(1);
            }, 2);
            With<Kst201>("KST201 46000004", device =>
            {
                device.SetEndOfMoveMessagesMode(EndOfMoveMessageMode.Disabled);
                // The value cast from 3 is refused with ArgumentException, while the Disabled
                // value above is accepted.
                var refused = Assert.Throws<ArgumentException>(() => device.SetEndOfMoveMessagesMode((EndOfMoveMessageMode)3));
                Assert.StartsWith("Unable to set end of move messages mode.", refused.Message);
            });
        }
    }
}
