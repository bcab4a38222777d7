/*
 * Reads the piezo output voltage as a short and writes a new one.
 */
namespace Thorlabs.MotionControl.XA.Piezo.DeviceFeatures
{
    public interface IOutputVoltage
    {
        short GetOutputVoltage(System.TimeSpan waitTimeout);

        void SetOutputVoltage(short outputVoltage);
    }
}
