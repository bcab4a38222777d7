/*
 * Converts between managed strings and fixed-length, zero-terminated UTF-8 byte arrays passed
 * across the native boundary.
 */
using System;

namespace Thorlabs.MotionControl.XA.Private
{
    class StringUtilities
    {
        public static readonly char separatorCharacter = ',';
        internal const char cStringTerminator = '\0';

        /// <summary>
        /// Null gives an empty string; without a zero byte the whole array is decoded.
        /// </summary>
        internal string GetFromCString(byte[] cstring)
        {
            if ( cstring == null )
                return String.Empty;

            System.Text.Encoding encoding = System.Text.Encoding.UTF8;
            int firstZeroIndex = Array.IndexOf( cstring, (byte)0 );
            if ( firstZeroIndex == -1 )
                firstZeroIndex = cstring.Length;

            return encoding.GetString( cstring, 0, firstZeroIndex );
        }

        internal byte[] GetCString(string text, int requiredLength)
        {
            if ( requiredLength <= 0 )
                return Array.Empty<byte>();

            // Keeps room for at least one terminator: "hello" with length 3 becomes "he\0", and
            // "abc" with length 5 becomes "abc\0\0". The byte count equals requiredLength only for
            // single-byte characters.
            if ( text.Length >= requiredLength )
                text = text.Substring( 0, requiredLength - 1 );
            while ( text.Length < requiredLength )
                text += cStringTerminator;

            return System.Text.Encoding.UTF8.GetBytes( text );
        }
    }
}
