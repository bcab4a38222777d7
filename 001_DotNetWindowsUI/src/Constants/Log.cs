/*
 * Shared logging constants: a two-second default timeout and the key names timestamp, level,
 * category and message for JSON log entries.
 */
using System;

namespace DotNet_Windows_UI.Constants
{
    internal class Log
    {
        public static readonly TimeSpan DefaultTimeout = TimeSpan.FromSeconds(2);
        public static readonly string JsonKeyTimestamp = "timestamp";
        public static readonly string JsonKeyLevel = "level";
        public static readonly string JsonKeyCategory = "category";
        public static readonly string JsonKeyMessage = "message";
    }
}
