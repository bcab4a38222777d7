/*
 * Reads the maximum output voltage parameters, but writes only a single int voltage.
 */
namespace Thorlabs.MotionControl.XA.Piezo.DeviceFeatures
{
    public interface IMaxOutputVoltageParams
    {
        MaxOutputVoltageParams GetMaxOutputVoltageParams(System.TimeSpan waitTimeout);

        void SetMaxOutputVoltage(int maxOutputVoltage);
    }
}
