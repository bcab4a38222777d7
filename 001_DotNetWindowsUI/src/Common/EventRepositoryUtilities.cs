/*
 * Builds the plain-text header of application and operating-system details that
 * FatalEventRepository writes at the top of each fatal log.
 */
using System;

namespace DotNet_Windows_UI.Common
{
    public class EventRepositoryUtilities
    {
        /// <summary>
        /// Given a particular time that the log occurred on,
        /// return a string with system information useful for debugging.
        /// </summary>
        /// <param name="loggedAt"></param>
        /// <returns></returns>
        public static string GetSystemInfo(DateTime loggedAt)
        {
            string output = string.Empty;
            OperatingSystem osInfo = System.Environment.OSVersion;

            // Only this first line carries the time, in the current culture's format; every later
            // line starts with three tabs from PadLeft on an empty string, and all lines end in
            // CRLF.
            output += loggedAt.ToString() + "\tApplication Details\r\n";
            output += string.Empty.PadLeft(3, '\t') + "Application = " + ApplicationHelper.GetProductName() + "\r\n";
            output += string.Empty.PadLeft(3, '\t') + "Processor = " + ApplicationHelper.GetConfiguration() + "\r\n";
            output += string.Empty.PadLeft(3, '\t') + "Version = " + ApplicationHelper.GetProductVersion() + "\r\n";
            output += string.Empty.PadLeft(3, '\t') + "Operating System\r\n";
            // This Version line holds the platform enum name and the later one the full version
            // string; both Processor lines come from GetConfiguration.
            output += string.Empty.PadLeft(3, '\t') + "Version = " + osInfo.Platform.ToString() + "\r\n";
            output += string.Empty.PadLeft(3, '\t') + "Service Pack = " + osInfo.ServicePack + "\r\n";
            output += string.Empty.PadLeft(3, '\t') + "Processor = " + ApplicationHelper.GetConfiguration() + "\r\n";
            output += string.Empty.PadLeft(3, '\t') + "Version = " + osInfo.VersionString + "\r\n";

            return output;
        }
    }
}
