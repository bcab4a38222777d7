/*
 * Checks how a controller's connected product is chosen and reported. A list of supported products
 * limits the choice, and the chosen product decides the reported travel and the preferred unit.
 * Each change is announced as a notification. A controller with no supported products refuses the
 * call outright, while an integrated stage comes with its one product already set and has a
 * calibration that toggles between two states.
 */
using System;
using System.Linq;
using Thorlabs.MotionControl.XA;
using Thorlabs.MotionControl.XA.Products;
using Xunit;

namespace MotionControlXA.Tests
{
    /// <summary>
    /// The stage or actuator a controller drives, and the calibration of an integrated stage.
    /// </summary>
    public class ConnectedProductTests : DeviceTests
    {
        [Fact]
        public void ConnectedProductIsNotSetUntilASupportedOneIsChosen()
        {
            With<Kdc101>("KDC101 45000001", device =>
            {
                Assert.Equal(new[] { "MTS25Z8", "MTS50Z8", "MTS100Z8", "CR1Z7" }, device.GetSupportedConnectedProducts());
                // Before any product is set, asking for its info throws rather than returning an
                // empty one.
                Assert.Throws<XAConnectedProductNotSetException>(() => device.GetConnectedProductInfo());
                // A name outside the supported list is refused with ArgumentException.
                Assert.Throws<ArgumentException>(() => device.SetConnectedProduct("DDS100"));

                // Listening starts after the refused call, so the notification checked below comes
                // from the accepted choice.
                var raised = Listen(device);
                device.SetConnectedProduct("CR1Z7");
                ConnectedProductInfo info = device.GetConnectedProductInfo();
                Assert.Equal(("CR1Z7", Unit.Degrees, 360.0), (info.ProductName, info.UnitType, info.MaxPosition));
                // The preferred distance unit follows the chosen product, which is degrees here.
                Assert.Equal(Unit.Degrees, device.GetPreferredPhysicalUnit(ScaleType.Distance));
                Assert.Contains(raised, e => e.NotificationId == NotificationId.ConnectedProductChanged);
            });
        }

        [Fact]
        public void AFunctionTheDeviceDoesNotSupportIsRefused()
        {
            With<Kpc101>("KPC101 45000002", device =>
            {
                Assert.Empty(device.GetSupportedConnectedProducts());
                // With no supported products, the device refuses the function itself, which is a
                // different exception from the unsupported name in the test above.
                var refused = Assert.Throws<XADeviceException>(() => device.SetConnectedProduct("MTS25Z8"));
                Assert.Contains("FunctionNotSupported", refused.Message);
            });
        }

        [Fact]
        public void CalibrationOfTheIntegratedStageIsActivatedAndDeactivated()
        {
            With<LinearTranslationStage>("LTS300 45000003", device =>
            {
                // The integrated stage lists only itself and needs no Set: its info, with 300 as
                // the maximum, can be read at once.
                Assert.Equal("LTS300", Assert.Single(device.GetSupportedConnectedProducts()));
                Assert.Equal(300.0, device.GetConnectedProductInfo().MaxPosition);

                var raised = Listen(device);
                Assert.Equal(CalibrationState.Inactive, device.GetCalibrationState());
                device.Activate();
                Assert.Equal(CalibrationState.Active, device.GetCalibrationState());
                device.Deactivate();
                Assert.Equal(CalibrationState.Inactive, device.GetCalibrationState());
                // There is one CalibrationStateChanged per real change, so Activate and Deactivate
                // make two.
                Assert.Equal(2, raised.Count(e => e.NotificationId == NotificationId.CalibrationStateChanged));
            });
        }
    }
}
