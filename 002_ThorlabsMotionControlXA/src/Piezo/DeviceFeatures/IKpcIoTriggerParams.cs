/*
 * Reads the KPC I/O trigger parameters, taking a wait timeout, and writes new ones.
 */
namespace Thorlabs.MotionControl.XA.Piezo.DeviceFeatures
{
    public interface IKpcIoTriggerParams
    {
        KpcIoTriggerParams GetKpcIoTriggerParams(System.TimeSpan waitTimeout);

        void SetKpcIoTriggerParams(KpcIoTriggerParams parameters);
    }
}
