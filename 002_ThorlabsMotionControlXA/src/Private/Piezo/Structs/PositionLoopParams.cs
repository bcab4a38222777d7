using System.Runtime.InteropServices;

namespace Thorlabs.MotionControl.XA.Private.Piezo.Structs
{
    /// <summary>
    /// Little-endian binary struct. Represents the binary format of <see cref="IPositionLoopParams" />.
    /// </summary>
    /// <remarks>
    /// This type is not exposed by the API and is intended only for internal use.
    /// </remarks>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PositionLoopParams
    {
        /// <summary>
        /// Integral, unsigned, A/D Units
        /// </summary>
        [MarshalAs(UnmanagedType.U2)]
        public ushort Proportional;

        /// <summary>
        /// Integral, unsigned, A/D Units
        /// </summary>
        [MarshalAs(UnmanagedType.U2)]
        public ushort Integral;
    }
}
