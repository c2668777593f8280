/*
 * Sends log lines from the whole toolkit through one shared Logger. Each message is stamped with
 * the local time and its level, then filtered separately for the console and for the open log
 * files. Files receive nothing until they are opened with StartLoggingToFile, and Error also
 * notifies ErrorLogEvent subscribers.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Grim3d
{
    public class LogEventArgs : EventArgs
    {
        public string LogMessage;

        public LogEventArgs(string message)
        {
            LogMessage = message;
        }
    }

    public delegate void LogEventHandler(object sender, LogEventArgs e);

    /// <summary>
    /// Writes messages to the console and to any open log files, each filtered by its own level.
    /// Every error also raises ErrorLogEvent.
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// Lower numbers are more severe. A message is written wherever its level is at or below
        /// the threshold, so with Info, the Error, Warning and Info levels pass and Debug does not.
        /// </summary>
        public enum LoggingLevel
        {
            Error = 0,
            Warning = 1,
            Info = 2,
            Debug = 3,
            Debug_Extra = 4
        }

        private static readonly Logger mInstance = new Logger();
        public static Logger Instance
        {
            get { return mInstance; }
        }

        public LoggingLevel StreamLoggingLevel = LoggingLevel.Info;
        public LoggingLevel ConsoleLoggingLevel = LoggingLevel.Info;
        public event LogEventHandler ErrorLogEvent;

        private List<StreamWriter> mFiles = new List<StreamWriter>();

        public void StartLoggingToFile(string path)
        {
            // Opens the file in append mode, and AutoFlush pushes every line to disk as it is
            // written.
            StreamWriter writer = new StreamWriter(path, true);
            writer.AutoFlush = true;
            mFiles.Add(writer);
        }

        public void StopLoggingToAllFiles()
        {
            foreach (StreamWriter writer in mFiles)
            {
                writer.Close();
            }
            // Clearing the list after closing keeps Log from writing to closed writers.
            mFiles.Clear();
        }

        public void Info(string message)
        {
            Log(LoggingLevel.Info, message);
        }

        public void Warning(string message)
        {
            Log(LoggingLevel.Warning, message);
        }

        public void Error(string message)
        {
            // The event is raised after logging, regardless of the level thresholds.
            Log(LoggingLevel.Error, message);
            // Copying the delegate first means an unsubscribe between the null check and the call
            // cannot leave it null.
            LogEventHandler handler = ErrorLogEvent;
            if (handler != null)
            {
                handler(this, new LogEventArgs(message));
            }
        }

        private void Log(LoggingLevel level, string message)
        {
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss} [{1}] {2}", DateTime.Now, level, message);
            if (level <= ConsoleLoggingLevel)
            {
                Console.WriteLine(line);
            }
            if (level <= StreamLoggingLevel)
            {
                foreach (StreamWriter writer in mFiles)
                {
                    writer.WriteLine(line);
                }
            }
        }
    }
}
