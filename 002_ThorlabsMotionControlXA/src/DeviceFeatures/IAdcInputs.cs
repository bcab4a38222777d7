/*
 * Reads the device's ADC input values, taking a wait timeout.
 */
namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    public interface IAdcInputs
    {
        AdcInputs GetAdcInputs(System.TimeSpan waitTimeout);
    }
}
