namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads the potentiometer parameters with a wait timeout and writes a new set.
    /// </summary>
    public interface IPotentiometerParams
    {
        PotentiometerParams GetPotentiometerParams(System.TimeSpan waitTimeout);

        void SetPotentiometerParams(PotentiometerParams parameters);
    }
}
