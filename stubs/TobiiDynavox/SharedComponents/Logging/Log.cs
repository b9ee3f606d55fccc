// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Security;

namespace TobiiDynavox.SharedComponents.Logging
{
    /// <summary>
    /// Writes time-stamped lines to System.Diagnostics.Trace and, once configured, to
    /// ApplicationData\{applicationName}\{applicationName}.log. It never throws.
    /// </summary>
    public static class Log
    {
        private static readonly object FileLock = new object();
        private static readonly ErrorReportingService Reporting = new ErrorReportingService();
        private static string _logFilePath;

        public static ErrorReportingService ErrorReportingService
        {
            get { return Reporting; }
        }

        /// <summary>Creates the log folder of the application and logs to a file in it from now on.</summary>
        public static void Configure(string applicationName)
        {
            try
            {
                var appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create);
                if (string.IsNullOrEmpty(appData) || string.IsNullOrEmpty(applicationName))
                {
                    WriteTrace("Log: no log folder; logging to Trace only.");
                    return;
                }

                var folder = Path.Combine(appData, applicationName);
                Directory.CreateDirectory(folder);
                lock (FileLock)
                {
                    _logFilePath = Path.Combine(folder, applicationName + ".log");
                }
            }
            catch (Exception exception) when (IsIoError(exception))
            {
                WriteTrace("Log: cannot create the log folder: " + exception.Message);
            }
        }

        public static void Info(string message)
        {
            Write(LogLevel.Info, message, null);
        }

        public static void Warn(string message)
        {
            Write(LogLevel.Warn, message, null);
        }

        public static void Warn(string message, Exception exception)
        {
            Write(LogLevel.Warn, message, exception);
        }

        public static void Error(string message, Exception exception)
        {
            Write(LogLevel.Error, message, exception);
        }

        public static void Fatal(string message)
        {
            Write(LogLevel.Fatal, message, null);
        }

        private static void Write(LogLevel level, string message, Exception exception)
        {
            var line = string.Format(
                CultureInfo.InvariantCulture,
                "{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2}",
                DateTime.Now,
                level.ToString().ToUpperInvariant(),
                message);
            if (exception != null)
            {
                line += " | " + exception;
            }

            WriteTrace(line);

            lock (FileLock)
            {
                if (_logFilePath == null)
                {
                    return;
                }

                try
                {
                    File.AppendAllText(_logFilePath, line + Environment.NewLine);
                }
                catch (Exception fileException) when (IsIoError(fileException))
                {
                    WriteTrace("Log: cannot write the log file: " + fileException.Message);
                }
            }
        }

        private static void WriteTrace(string line)
        {
            try
            {
                Trace.WriteLine(line);
            }
            catch (Exception exception) when (IsIoError(exception))
            {
            }
        }

        private static bool IsIoError(Exception exception)
        {
            return exception is IOException
                || exception is UnauthorizedAccessException
                || exception is SecurityException
                || exception is ArgumentException
                || exception is NotSupportedException;
        }
    }
}
