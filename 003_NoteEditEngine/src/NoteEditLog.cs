/*
 * Sends debug log lines to an appending, auto-flushing file writer that is shared process-wide.
 * ChangeLogPath closes the writer, moves the file and reopens it at the new path.
 */
using System.IO;
using BasicUtility;
using System.Windows.Forms;

namespace NoteEditEngine
{
    public static class NoteEditLog
    {
        public static bool DebugMode = true;
        public static StreamWriter LogFileWriter = null;
        public static string LogFilePath;
        
        public static void WriteLog(string logStr)
        {
            if (NoteEditLog.DebugMode && NoteEditLog.LogFileWriter != null)
            {
                NoteEditLog.LogFileWriter.WriteLine(logStr);
            }
        }

        public static void ChangeLogPath(string srcPath, string dstPath, bool overwrite)
        {
            if (LogFileWriter != null)
                LogFileWriter.Close();
            LogFileWriter = null;
            // File.Move throws if dstPath still exists, which happens when overwrite is false.
            // That leaves LogFileWriter null, so later WriteLog calls write nothing.
            if (File.Exists(dstPath))
            {
                if (overwrite)
                    File.Delete(dstPath);
            }
            File.Move(srcPath, dstPath);

            LogFilePath = dstPath;
            LogFileWriter = new StreamWriter(LogFilePath, true);
            LogFileWriter.AutoFlush = true;
        }

    }
}
