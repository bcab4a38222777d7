/*
 * Holds a controller firmware version as three bytes copied from a native struct, formats it as
 * major.interim.minor, and orders and compares versions through one packed number. Every
 * comparison operator, Equals and GetHashCode go through ToUInt32, so ordering, equality and
 * hashing agree: two versions with equal bytes are equal and hash alike.
 */
using System;
using FirmwareVersion_t = Thorlabs.MotionControl.XA.Private.Structs.FirmwareVersion;

namespace Thorlabs.MotionControl.XA
{
    /// <summary>Represents a firmware version inside the controller.</summary>
    public class FirmwareVersion
    {
        /// <summary>Creates a new instance of a firmware version.</summary>
        internal FirmwareVersion() { }

        /// <summary>
        /// Takes the struct by value and copies the three bytes with no checks; until it is called
        /// every part reads as zero.
        /// </summary>
        internal void PopulateFromStruct(FirmwareVersion_t firmwareVersion)
        {
            Major = firmwareVersion.MajorVersion;
            Interim = firmwareVersion.InterimVersion;
            Minor = firmwareVersion.MinorVersion;
        }

        /// <summary>Gets the major version of the controller's firmware.</summary>
        public byte Major { get; private set; }

        /// <summary>Gets the interim version of the controller's firmware.</summary>
        public byte Interim { get; private set; }

        /// <summary>Gets the minor version of the controller's firmware.</summary>
        public byte Minor { get; private set; }

        /// <summary>Returns the firmware version in major.interim.minor format.</summary>
        public override string ToString()
        {
            return $"{Major}.{Interim}.{Minor}";
        }

        /// <summary>
        /// The ordering operators have no null check and read both operands' bytes, so both
        /// operands must be non-null; only == and != accept null.
        /// </summary>
        public static bool operator >=(FirmwareVersion subject, FirmwareVersion comparand)
        {
            if (ToUInt32(subject) >= ToUInt32(comparand))
            {
                return true;
            }
            return false;
        }

        public static bool operator <=(FirmwareVersion subject, FirmwareVersion comparand)
        {
            if (ToUInt32(subject) <= ToUInt32(comparand))
            {
                return true;
            }
            return false;
        }

        public static bool operator >(FirmwareVersion subject, FirmwareVersion comparand)
        {
            if (ToUInt32(subject) > ToUInt32(comparand))
            {
                return true;
            }
            return false;
        }

        public static bool operator <(FirmwareVersion subject, FirmwareVersion comparand)
        {
            if (ToUInt32(subject) < ToUInt32(comparand))
            {
                return true;
            }
            return false;
        }

        public static bool operator ==(FirmwareVersion subject, FirmwareVersion comparand)
        {
            // Casting to object compares references, so these null checks do not call this
            // operator again. Two nulls are equal, and one null is unequal to any version.
            if ((object) subject == null && (object) comparand == null)
            {
                return true;
            }
            if (((object) subject == null && (object) comparand != null)
                || ((object) subject != null && (object) comparand == null))
            {
                return false;
            }
            if (ToUInt32(subject).Equals(ToUInt32(comparand)))
            {
                return true;
            }
            return false;
        }

        public static bool operator !=(FirmwareVersion subject, FirmwareVersion comparand)
        {
            if ((object) subject == null && (object) comparand == null)
            {
                return false;
            }
            if (((object) subject == null && (object) comparand != null)
                || ((object) subject != null && (object) comparand == null))
            {
                return true;
            }
            if (!(ToUInt32(subject).Equals(ToUInt32(comparand))))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false for null or for any object that is not a FirmwareVersion; otherwise it
        /// compares the packed values.
        /// </summary>
        public override bool Equals(object obj)
        {
            var version = obj as FirmwareVersion;
            if (version != null)
            {
                return ToUInt32(version).Equals(ToUInt32(this));
            }
            return false;
        }

        public override int GetHashCode()
        {
            return ToUInt32(this).GetHashCode();
        }

        /// <summary>
        /// Puts Major in bits 16 to 23, Interim in bits 8 to 15 and Minor in bits 0 to 7. Each part
        /// is a byte, so they never overlap and numeric order matches part-by-part order. For
        /// example 2.1.5 packs to 0x020105 = 131333 and 1.255.255 packs to 0x01FFFF = 131071, so
        /// 1.255.255 &lt; 2.1.5.
        /// </summary>
        private static uint ToUInt32(FirmwareVersion firmware)
        {
            return 0u + ((uint) firmware.Major << 16) + ((uint) firmware.Interim << 8) + firmware.Minor;
        }
    }
}
