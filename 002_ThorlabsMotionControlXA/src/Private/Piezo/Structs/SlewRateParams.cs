using System.Runtime.InteropServices;

namespace Thorlabs.MotionControl.XA.Private.Piezo.Structs
{
    /// <summary>
    /// Little-endian binary struct. Represents the binary format of <see cref="ISlewRateParams" />.
    /// </summary>
    /// <remarks>
    /// This type is not exposed by the API and is intended only for internal use.
    /// </remarks>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct SlewRateParams
    {
        /// <summary>
        /// Integral, 0.005 steps/s.
        /// </summary>
        /// <remarks>These units are specific to the product</remarks>
        [MarshalAs(UnmanagedType.U2)]
        public ushort OpenLoopSlewRate;

        /// <summary>
        /// Integral, 0.005 steps/s
        /// </summary>
        /// <remarks>These units are specific to the product</remarks>
        [MarshalAs(UnmanagedType.U2)]
        public ushort ClosedLoopSlewRate;
    }
}
