namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    public interface IVelocityParams
    {
        /// <summary>
        /// Gets the velocity parameters, waiting up to waitTimeout.
        /// </summary>
        VelocityParams GetVelocityParams(System.TimeSpan waitTimeout);

        void SetVelocityParams(VelocityParams parameters);
    }
}
