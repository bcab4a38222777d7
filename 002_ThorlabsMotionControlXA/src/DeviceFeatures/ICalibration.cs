namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Turns calibration on and off and reports its current CalibrationState.
    /// </summary>
    public interface ICalibration
    {
        void Activate();

        void Deactivate();

        CalibrationState GetCalibrationState();
    }
}
