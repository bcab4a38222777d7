/*
 * Reads the KPC I/O settings with a wait timeout and writes new ones.
 */
namespace Thorlabs.MotionControl.XA.Piezo.DeviceFeatures
{
    public interface IKpcIoSettingsParams
    {
        KpcIoSettingsParams GetIoSettingsParams(System.TimeSpan waitTimeout);

        void SetIoSettingsParams(KpcIoSettingsParams parameters);
    }
}
