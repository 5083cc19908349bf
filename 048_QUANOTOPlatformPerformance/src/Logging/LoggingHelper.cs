namespace QUANOTO.Platform.Performance.Logging
{
    using Microsoft.Extensions.Logging;
    using System;

    /// <summary>
    /// Represents the LoggingHelper class
    /// </summary>
    /// <remarks>
    /// This class contains the internal methods for the Performance classes
    /// </remarks>
    internal static class LoggingHelper
    {
        /// <summary>
        /// Determines whether <see cref="LogLevel.Debug"/> is enabled.
        /// </summary>
        /// <param name="logger"></param>
        /// <returns>
        /// True if enabled.
        /// </returns>
        internal static bool IsDebugEnabled(ILogger? logger)
        {
            // A null logger counts as disabled, so callers can skip building costly debug messages
            // without null-checking the logger first.
            return logger is not null && logger.IsEnabled(LogLevel.Debug);
        }

        /// <summary>
        /// Determines whether <see cref="LogLevel.Trace"/> is enabled.
        /// </summary>
        /// <param name="logger"></param>
        /// <returns>
        /// True if enabled.
        /// </returns>
        internal static bool IsVerboseEnabled(ILogger? logger)
        {
            // Verbose maps to LogLevel.Trace, the lowest level, so this is true only when the
            // logger passes every message.
            return logger is not null && logger.IsEnabled(LogLevel.Trace);
        }

        /// <summary>
        /// Logs a debug message.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="message"></param>
        internal static void LogDebug(ILogger? logger, string message)
        {
            // The null-conditional call makes every helper a no-op when no logger is supplied,
            // instead of throwing.
            logger?.LogDebug(message);
        }

        /// <summary>
        /// Logs an Error message.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="ex"></param>
        /// <param name="message"></param>
        internal static void LogError(ILogger? logger, Exception? ex, string message)
        {
            // The exception may be null; the message is still logged at error level.
            logger?.LogError(ex, message);
        }

        /// <summary>
        /// Logs a warning message.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="message"></param>
        internal static void LogWarning(ILogger? logger, string message)
        {
            logger?.LogWarning(message);
        }

        /// <summary>
        /// Logs an informational message.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="message"></param>
        internal static void LogInformation(ILogger? logger, string message)
        {
            logger?.LogInformation(message);
        }

        /// <summary>
        /// Logs a verbose message.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="message"></param>
        internal static void LogVerbose(ILogger? logger, string message)
        {
            // Verbose messages go to Trace, matching the level tested by IsVerboseEnabled.
            logger?.LogTrace(message);
        }
    }
}
