/*
 * Appends timestamped text lines to program.log, in the folder one level above the application's
 * common data path. Every write opens, appends and closes the file, so no handle stays open
 * between calls. Error entries are prefixed ERROR: and information entries INFO:. The
 * LogAndDisplay methods also show the message in a MessageBox, and CleanupLog empties the file
 * once it passes a size limit.
 */
using System;
using System.Text;
using System.IO;
using System.Windows;

namespace PATLite.Resources.ExternalHandlers
{
    static class Logger
    {
        private static string logFilename = "program.log";
        public static bool silentMode = false;
        /// <summary>
        /// GetFullPath collapses the trailing ..\ segment, so the result is the parent folder
        /// ending in a separator, and the file name can be appended directly.
        /// </summary>
        private static string pathToErrorCatalog { get { return Path.GetFullPath(System.Windows.Forms.Application.CommonAppDataPath + "\\..\\"); } }
        private static string pathToErrorLog { get { return pathToErrorCatalog + Logger.logFilename; } }

        /// <summary>
        /// Returns the folder, not the file path.
        /// </summary>
        public static string PathToLogFile {
            get {
                return Logger.pathToErrorCatalog;
            } 
        }

        public static void BreakInDebugMode()
        {
        }

        /// <summary>
        /// The stack trace goes in as a separate INFO entry. WriteError(Exception) instead writes
        /// it as a Details line.
        /// </summary>
        public static void LogError(Exception e)
        {
            WriteError(e.Message);
            if (e.StackTrace != null)
            {
                LogInfo(e.StackTrace.ToString());
            }
        }

        public static void LogError(string errorText)
        {
            WriteError(errorText);
        }

        public static void LogAndDisplayError(Exception ex)
        {
            WriteError(ex);
            MessageBox.Show(ex.Message);
        }

        public static void LogAndDisplayExErrorMessage(Exception ex)
        {
            WriteError(ex);
            MessageBox.Show(ex.Message);
        }

        public static void LogAndDisplayError(string ErrorMessageName, Exception ex)
        {
            WriteError(ex);
            MessageBox.Show(ErrorMessageName + "\n" + ex.Message);
        }

        public static void ShowErrorWindow(string ErrorMessageName)
        {
            // A null or empty caption falls back to the text Error.
            if(string.IsNullOrEmpty(ErrorMessageName)){
                ErrorMessageName = "Error";
            }
            MessageBox.Show(ErrorMessageName);
        }

        public static void CleanupLog(int maxSizeInMegabytes)
        {
            try
            {
                if (File.Exists(pathToErrorLog))
                {
                    FileInfo fi = new FileInfo(pathToErrorLog);
            
                    // The limit is computed in int arithmetic, so maxSizeInMegabytes must stay at
                    // 2047 or less; for example, 5 gives 5,242,880 bytes.
                    if (fi.Length > maxSizeInMegabytes * 1048576)
                    {
                        // Opening with append set to false and closing at once truncates the file
                        // to zero length.
                        TextWriter tw = new StreamWriter(pathToErrorLog, false);
                        tw.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                WriteError(ex);
            }
        }

        internal static void StartLogSession(string ProgramName, string ProgramVersion)
        {
            WriteLog("Application: " + ProgramName);
            WriteLog("Version: " + ProgramVersion);
        }
        internal static void LogInfo(string MessageText)
        {
            WriteLog("INFO: " + MessageText);
        }

        public static void WriteError (Exception ex)
        {
            WriteLog("ERROR: " + ex.Message);
            WriteLog("\r\nDetails: " + ex.StackTrace);
        }
        public static void WriteError(string text)
        {
            WriteLog("ERROR: " + text);
        }

        private static void WriteLog(string text)
        {
            if (pathToErrorLog != null)
            {
                try
                {
                    TextWriter tw = new StreamWriter(pathToErrorLog, true);
                    // DateTime.Now.ToString() uses the current culture's date format, so
                    // timestamps vary with regional settings.
                    tw.WriteLine(DateTime.Now.ToString() + ": " + text);
                    tw.Close();
                }
                catch (Exception ex)
                {
                    // I/O failures are shown to the user instead of being rethrown, so an
                    // exception from the write does not abort the caller.
                    MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace);
                }
            }
        }

        public static void LogBinaryData(string prefix, string data)
        {
            FileStream fileStream = null;
            LogInfo(prefix);
            if (pathToErrorLog != null)
            {
                try
                {
                    // OpenOrCreate plus a seek to the end appends the bytes after the existing log
                    // text. The bytes get no timestamp, and the INFO lines written before and
                    // after bracket them.
                    fileStream = new FileStream(pathToErrorLog, FileMode.OpenOrCreate, FileAccess.Write);
                    BinaryWriter w = new BinaryWriter(fileStream);
                    w.Seek(0, SeekOrigin.End);
                    w.Write(Encoding.Default.GetBytes(data + Environment.NewLine));
                    w.Close();
                    fileStream.Close();
                    fileStream.Dispose();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace);
                    if (fileStream != null)
                    {
                        fileStream.Dispose();
                    }
                }
            }
            LogInfo("End of binary data");
        }



    }
}
