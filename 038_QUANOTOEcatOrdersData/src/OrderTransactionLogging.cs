/*
 * Appends timestamped lines to a log file for each day and removes old log files. Log holds one
 * lock for every write, creates the folder when it is missing, and picks the file from today's
 * local date, so the first write after midnight starts a new file. DeleteOldLogFiles is a separate
 * sweep that callers have to run themselves. It judges a file's age by its last-write time, not by
 * the date in its name.
 */
using System;
using System.IO;

namespace QUANOTO.Ecat.Orders.Data
{
    /// <summary>
    /// The order-transaction log: one text file a day in the local application data folder, kept
    /// for thirty days.
    /// </summary>
    public static class OrderTransactionLogging
    {
        private const int DaysKept = 30;
        private static readonly object LogLock = new object();

        public static string LogFolder { get; set; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "QUANOTO", "OrderTransactionLogs");

        public static void Log(string message)
        {
            lock (LogLock)
            {
                Directory.CreateDirectory(LogFolder);
                File.AppendAllText(Path.Combine(LogFolder, $"OrderTransactions_{DateTime.Now:yyyyMMdd}.log"),
                    $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {message}{Environment.NewLine}");
            }
        }

        public static void DeleteOldLogFiles()
        {
            if (!Directory.Exists(LogFolder))
                return;
            foreach (var file in Directory.GetFiles(LogFolder, "OrderTransactions_*.log"))
            {
                // With DaysKept at 30, a file last written 31 days ago is deleted and one last
                // written 29 days ago is kept.
                if (File.GetLastWriteTime(file) < DateTime.Now.AddDays(-DaysKept))
                    File.Delete(file);
            }
        }
    }
}
