/*
 * Appends one-line, timestamped entries under a lock to the current session's file. It rolls to a
 * new numbered file once the current file reaches 2 MB, and it prunes old logs each time a new
 * file is started. Info, Warning and Error all go through Write, which swallows every exception.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Allano
{
    /// <summary>
    /// Writes operational Titan diagnostics into size-based, session-scoped LocalAppData files.
    /// Each operating-system process has its own file, so AutoCAD sessions do not contend for one
    /// log file and can be diagnosed independently.
    /// </summary>
    public static class TitanLog
    {
        private static readonly object Sync = new object();
        /// <summary>
        /// Combines the UTC start time, the process id and eight hex digits of a GUID, so two
        /// processes started in the same second still get distinct names.
        /// </summary>
        private static readonly string Session =
            DateTime.UtcNow.ToString("yyyyMMdd-HHmmss", CultureInfo.InvariantCulture) + "-" +
            Environment.ProcessId + "-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// This is null until the first write, and sequence numbers the rolled files within the
        /// session.
        /// </summary>
        private static string currentFile;
        private static int sequence;
        private const long MaxFileBytes = 2L * 1024L * 1024L;
        public static string DirectoryPath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "RentaRen", "Titan", "Logs");
            }
        }
        public static void Info(string message) { Write("INFO", message); }
        public static void Warning(string message) { Write("WARN", message); }
        public static void Error(string message, Exception exception = null)
        {
            // The exception type, HResult and stack trace are appended as pipe-separated fields,
            // and inner exceptions are not included.
            Write("ERROR", message + (exception == null ? "" :
                " | ExceptionType=" + exception.GetType().FullName +
                " | HResult=" + exception.HResult.ToString(CultureInfo.InvariantCulture) +
                " | Stack=" + exception.StackTrace));
        }
        private static void Write (string level, string message)
        {
            try
            {
                lock (Sync)
                {
                    Directory.CreateDirectory(DirectoryPath);
                    // A new file is chosen on the first write or when the existing file is 2 MB or
                    // larger. If the file was deleted, the same name is reused and the append
                    // recreates it.
                    if (currentFile == null || (File.Exists(currentFile) && new FileInfo(currentFile).Length >= MaxFileBytes))
                    {
                        currentFile = Path.Combine(DirectoryPath,
                            "Titan-" + Session + "-" + (sequence++).ToString("D3", CultureInfo.InvariantCulture) + ".log");
                        Prune();
                    }
                    // Carriage returns and line feeds are escaped so that every entry stays on a
                    // single line.
                    string entry = DateTimeOffset.Now.ToString("o", CultureInfo.InvariantCulture) + " [" + level + "] " +
                        (message ?? "").Replace("\r", "\\r").Replace("\n", "\\n");
                    // UTF8Encoding(false) writes the file without a byte-order mark.
                    File.AppendAllText(currentFile, entry + Environment.NewLine, new UTF8Encoding(false));
                }
            }
            catch (Exception) { /* diagnostics must never break production commands */ }
        }

        private static void Prune()
        {
            var directory = new DirectoryInfo(DirectoryPath);
            FileInfo[] files = directory.GetFiles("Titan-*.log");
            // Sorts newest first by last write time.
            Array.Sort(files, delegate(FileInfo left, FileInfo right) { return right.LastWriteTimeUtc.CompareTo(left.LastWriteTimeUtc); });
            for (int index = 0; index < files.Length; index++)
            {
                // A file is kept only if it is among the 99 newest and was written within the last
                // 30 days. With 120 recent files, indexes 99 to 119 are deleted, which is 21
                // files. The pattern also matches other sessions' logs.
                if (index < 99 && files[index].LastWriteTimeUtc >= DateTime.UtcNow.AddDays(-30))
                    continue;
                // Failures are ignored per file so pruning continues, and any other exception
                // reaches the catch in Write.
                try { files[index].Delete(); }
                catch (IOException) { /* file is still active in another AutoCAD session */ }
                catch (UnauthorizedAccessException) { /* not recoverable during cleanup */ }
            }
        }
    }
}
