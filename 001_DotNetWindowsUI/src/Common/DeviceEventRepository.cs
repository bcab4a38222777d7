/*
 * Writes each XADeviceException to its own log file in the default log folder, with system
 * information first. A process-wide counter keeps file names distinct even when two exceptions
 * share the same second and device.
 */
using System;
using System.IO;
using Thorlabs.MotionControl.XA;

namespace DotNet_Windows_UI.Common
{
    public static class DeviceEventRepository
    {
        private static int _sFileId = 1;

        public static void RecordException(XADeviceException exception)
        {
            DateTime dateTime = DateTime.Now;
            string fileName = GenerateDeviceFileName(dateTime, exception.DeviceId, _sFileId);
            string deviceExceptionText = $"{EventRepositoryUtilities.GetSystemInfo(dateTime)}{exception.ToString()}";

            try
            {
                // CreateDirectory is needed because AppendAllText does not create missing folders;
                // it does nothing when the folder already exists.
                Directory.CreateDirectory(ApplicationHelper.GetDefaultLogPath());
                File.AppendAllText(fileName, deviceExceptionText);
            }
            catch
            {
                // Failure to write the log shouldn't report another error to the user
            }

            // Incremented even when the write fails, so a gap in the numbering can mean a log was
            // lost.
            _sFileId += 1;
        }

        private static string GenerateDeviceFileName(DateTime dateTime, string deviceId, int fileId)
        {
            // fileId is padded to at least three digits: 7 gives "007", while 1234 stays "1234".
            return Path.Combine(ApplicationHelper.GetDefaultLogPath(), string.Format("DEVICE_{0}_DEVICEID_{1}_{2}.log", dateTime.ToString("yyyy-MM-dd-HH-mm-ss"), deviceId, fileId.ToString("000")));
        }
    }
}
