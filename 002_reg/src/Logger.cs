internal static class Logger
{
    #region Constans

    private static string pathToErrorCatalog
    {
        // The trailing \..\ steps up one folder from CommonAppDataPath and GetFullPath resolves
        // it, so the log sits in the parent of the per-application data folder.
        get { return System.IO.Path.GetFullPath(System.Windows.Forms.Application.CommonAppDataPath + @"\..\"); }
    }

    private static string pathToErrorLog
    {
        get { return pathToErrorCatalog + logFilename; }
    }

    public static string PathToLogFile
    {
        // Returns the folder holding the log, not the log file itself.
        get { return pathToErrorCatalog; }
    }

    private static string logFilename = "program.log";
    public static bool silentMode = false;

    #endregion Constans

    public static void BreakInDebugMode()
    {
    }

    /// <summary>
    /// Write error occured an d show msg from  Exception
    /// </summary>
    /// <param name="e"></param>
    public static void LogError(System.Exception e)
    {
        WriteError(e.Message);
        // The stack trace goes out as an INFO entry, apart from the ERROR line.
        if (e.StackTrace != null) LogInfo(e.StackTrace.ToString());
    }

    /// <summary>
    /// Write error text to log file.
    /// </summary>
    /// <param name="errorText">Error test</param>
    /// 
    public static void LogError(string errorText)
    {
        WriteError(errorText);
    }

    /// <summary>
    /// Catch exception and show to user error msg box
    /// </summary>
    /// <param name="ex"></param>
    /// 
    public static void LogAndDisplayError(System.Exception ex)
    {
        WriteError(ex);
        System.Windows.Forms.MessageBox.Show(ex.Message);
    }

    public static void LogAndDisplayExErrorMessage(System.Exception ex)
    {
        WriteError(ex);
        System.Windows.Forms.MessageBox.Show(ex.Message);
    }

    public static void LogAndDisplayError(string ErrorMessageName, System.Exception ex)
    {
        WriteError(ex);
        System.Windows.Forms.MessageBox.Show(ErrorMessageName + "\n" + ex.Message);
    }

    /// <summary>
    /// Wyświetla błąd użytkonikowi
    /// </summary>
    /// <param name="ErrorMessageName">Tekst błędu do wyświetlenia</param>
    public static void ShowErrorWindow(string ErrorMessageName)
    {
        // Null or empty text falls back to "Error" so the box is never blank.
        if (string.IsNullOrEmpty(ErrorMessageName)) ErrorMessageName = "Error";
        System.Windows.Forms.MessageBox.Show(ErrorMessageName);
    }

    /// <summary>
    /// Clears the log file of the program if it's bigger than maxSizeInMegabytes
    /// </summary>
    /// <param name="maxSizeInMegabytes">Maximum size of the log file</param>
    /// 
    public static void CleanupLog(int maxSizeInMegabytes)
    {
        try
        {
            if (System.IO.File.Exists(pathToErrorLog))
            {
                System.IO.FileInfo infoAboutFile = new System.IO.FileInfo(pathToErrorLog);
                // The limit is computed in int, so maxSizeInMegabytes must stay below 2048 or it
                // overflows; 5 gives 5,242,880 bytes. A file over the limit is emptied, not
                // trimmed.
                if (infoAboutFile.Length > maxSizeInMegabytes * 1024 * 1024)
                {
                    System.IO.TextWriter writer = new System.IO.StreamWriter(pathToErrorLog, false);
                    writer.Close();
                }
            }
        }
        catch (System.Exception e)
        {
            WriteError(e);
        }
    }

    /// <summary>
    /// Write in log file "start logging" and inforamtion about program name and version
    /// </summary>
    /// <param name="ProgramName"></param>
    /// <param name="ProgramVersion"></param>
    /// 
    internal static void StartLogSession(string ProgramName, string ProgramVersion)
    {
        WriteLog("\n\n\n=============================================================");
        WriteLog("Application: " + ProgramName);
        WriteLog("Version: " + ProgramVersion);
    }

    /// <summary>
    /// Write any information in log file with this form, Ex.
    /// INFO: MessageText
    /// </summary>
    /// <param name="MessageText"></param>
    ///
    internal static void LogInfo(string MessageText)
    {
        WriteLog("INFO: " + MessageText);
    }

    /// <summary>
    /// Write last catch error to file, it hung many function 
    /// </summary>
    /// <param name="ex">Eception class from catch(Exception ex).</param>
    public static void WriteError(System.Exception ex)
    {
        WriteLog("ERROR: " + ex.Message);

        // A separate WriteLog call, so the stack trace becomes its own timestamped entry after the
        // message.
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
                // The file is opened in append mode and closed on every call, so nothing holds it
                // between entries; each line is stamped with local time.
                System.IO.TextWriter writer = new System.IO.StreamWriter(pathToErrorLog, true);
                writer.WriteLine(System.DateTime.Now.ToString() + ": " + text);
                writer.Close();
                ApplicationDataAndAccesInSystem.SetFileAttributes(pathToErrorLog);
            }
            catch (System.Exception e)
            {
                // A failure here is shown rather than logged, since logging it would call this
                // method again.
                System.Windows.Forms.MessageBox.Show(e.Message + "\r\n" + e.StackTrace);
            }
        }
    }

    /// <summary>
    /// Writes information about binary data.
    /// Meant for information-only data, that is why
    /// all kind of exceptions are suppressed.
    /// </summary>
    /// <param name="prefix"></param>
    /// <param name="data"></param>
    /// 
    public static void LogBinaryData(string prefix, string data)
    {
        System.IO.FileStream fileStream = null;
        LogInfo(prefix);

        if (pathToErrorLog != null)
        {
            try
            {
                fileStream = new System.IO.FileStream(pathToErrorLog, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write);
                System.IO.BinaryWriter writer = new System.IO.BinaryWriter(fileStream);
                // OpenOrCreate starts at offset zero, so without this seek the bytes would
                // overwrite the start of the log.
                writer.Seek(0, System.IO.SeekOrigin.End);
                // Encoding.Default uses the system ANSI code page, and unlike WriteLog this line
                // gets no timestamp.
                writer.Write(System.Text.Encoding.Default.GetBytes(data + System.Environment.NewLine));
                writer.Close();
                fileStream.Close();
                fileStream.Dispose();
                ApplicationDataAndAccesInSystem.SetFileAttributes(pathToErrorLog);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace);
                if (fileStream != null)
                {
                    fileStream.Dispose();
                }
            }
        }

        LogInfo("End of binary data");
    }
}
