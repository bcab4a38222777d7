/*
 * Reads the KPC MMI parameters with a wait timeout and writes new ones.
 */
namespace Thorlabs.MotionControl.XA.Piezo.DeviceFeatures
{
    public interface IKpcMmiParams
    {
        KpcMmiParams GetKpcMmiParams(System.TimeSpan waitTimeout);

        void SetKpcMmiParams(KpcMmiParams parameters);
    }
}
