/*
 * Splits reading and writing of limit-switch parameters into two interfaces, so a type can offer
 * one without the other.
 */
namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    public interface ILimitSwitchParamsGetter
    {
        LimitSwitchParams GetLimitSwitchParams(System.TimeSpan waitTimeout);
    }

    public interface ILimitSwitchParamsSetter
    {
        void SetLimitSwitchParams(LimitSwitchParams parameters);
    }
}
