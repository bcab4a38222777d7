/*
 * Reads the piezo maximum travel with a wait timeout and writes a new value.
 */
namespace Thorlabs.MotionControl.XA.Piezo.DeviceFeatures
{
    public interface IMaxTravel
    {
        int GetMaxTravel(System.TimeSpan waitTimeout);

        void SetMaxTravel(int maxTravel);
    }
}
