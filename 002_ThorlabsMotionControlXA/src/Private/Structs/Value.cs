/*
 * Lays out a fixed block of bytes matching a native value slot, with typed views that read or
 * rewrite its leading bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace Thorlabs.MotionControl.XA.Private.Structs
{
    /// <summary>
    /// Size is ValueConstants.ValueArrayLength, so the native value slot and the managed array
    /// agree.
    /// </summary>
    [StructLayout( LayoutKind.Explicit, Size = ValueConstants.ValueArrayLength )]
    internal struct Value
    {
        [FieldOffset(0)]
        [MarshalAs( UnmanagedType.ByValArray, SizeConst = ValueConstants.ValueArrayLength )]
        public Byte[]   ValueBytes;

        /// <summary>
        /// Reads the first eight bytes in the machine's byte order; ValueBytes must already be
        /// allocated.
        /// </summary>
        public Int64 Int64Value
        {
            get { return BitConverter.ToInt64( ValueBytes, 0 ); }
            set { ReplaceBytes( BitConverter.GetBytes( value ) ); }
        }

        public bool BoolValue
        {
            get { return BitConverter.ToBoolean( ValueBytes, 0 ); }
            set { ReplaceBytes( BitConverter.GetBytes( value ) ); }
        }

        /// <summary>
        /// Always allocates a fresh zeroed array and copies at most its length, so setting
        /// BoolValue also clears every byte an earlier Int64Value wrote.
        /// </summary>
        private void ReplaceBytes( byte[] replacementData )
        {
            ValueBytes = new Byte[ValueConstants.ValueArrayLength];
            for ( int i = 0; i < ValueBytes.Length; ++i )
            {
                if ( i >= replacementData.Length )
                    return;

                ValueBytes[i] = replacementData[i];
            }
        }
    }
}
