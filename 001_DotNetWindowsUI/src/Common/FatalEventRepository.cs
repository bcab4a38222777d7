/*
 * Writes one fatal log per call, made of the system info header followed by the exception message,
 * into the default log path.
 */
using System;

using System.IO;

namespace DotNet_Windows_UI.Common
{
    public static class FatalEventRepository
    {
        /// <summary>
        /// Grows after every call, even when the write fails, so two calls within the same second
        /// still get different file names.
        /// </summary>
        private static int _sFileId = 1;

        public static void RecordFatal(string exceptionMessage)
        {
            DateTime dateTime = DateTime.Now;
            
            //Generate the file name
            string filename = GenerateFatalFileName(dateTime, _sFileId);
            
            //Get the system info and the information from the data nodes.
            string output = EventRepositoryUtilities.GetSystemInfo(dateTime);
            
            if (!String.IsNullOrEmpty(exceptionMessage))
                output += exceptionMessage;
            
            //Write the file to ProgramData/log
            try
            {
                // AppendAllText does not create folders, so the directory comes first; any failure
                // here or in the write is discarded.
                Directory.CreateDirectory(ApplicationHelper.GetDefaultLogPath());
                File.AppendAllText(filename, output);                
            }
            catch (Exception) { }

            _sFileId++;
        }

        private static string GenerateFatalFileName(DateTime dateTime, int fileId)
        {
            // The id is padded to three digits, so 7 becomes 007.
            return Path.Combine(ApplicationHelper.GetDefaultLogPath(), String.Format("FATAL_{0}_{1}.log", dateTime.ToString("yyyy-MM-dd-HH-mm-ss"), fileId.ToString("000")));
        }
    }
}
