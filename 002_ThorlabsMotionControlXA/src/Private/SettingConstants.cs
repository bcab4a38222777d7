/*
 * Holds the constant 128 named SettingNameArrayLength, and nothing else.
 */
namespace Thorlabs.MotionControl.XA.Private
{
    class SettingConstants
    {
        internal const int SettingNameArrayLength = 128;
    }
}
