namespace Thorlabs.MotionControl.XA.Private
{
    /// <summary>
    /// Type of a native setting value.
    /// </summary>
    internal enum ValueType : byte
    {
        /// <summary>
        /// The byte values must match the native setting type tag.
        /// </summary>
        Int64 = 0,
        Bool = 1,
        String = 2
    }
}
