using Thorlabs.MotionControl.XA.Private.Piezo.Structs;
using Thorlabs.MotionControl.XA.Private.Structs;

using Thorlabs.MotionControl.XA.Private;

namespace Thorlabs.MotionControl.XA.Private
{
    /// <summary>
    /// Returns the separator used to join heading paths into a full setting display name.
    /// </summary>
    interface INativeGetSettingDisplayNamePathSeparator
    {
        /// <summary>
        /// Gets the character that should be used to separate Heading paths when creating the full name for a
        /// setting display name.
        /// </summary>
        char TLMC_GetSettingDisplayNamePathSeparator();

    }
}
