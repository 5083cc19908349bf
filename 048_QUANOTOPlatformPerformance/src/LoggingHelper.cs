/*
 * Routes log calls to either a Microsoft.Extensions.Logging or a Serilog logger through matching
 * overloads, so callers can pass either kind, or null, with the same method names. Each level
 * check returns false for a null logger, so every level-gated method writes nothing when no logger
 * is given. Debug, information and warning messages are written only when the logger has Debug or
 * Trace/Verbose enabled. Verbose messages need Trace/Verbose. Errors are written whenever a logger
 * exists, whatever its level.
 */
using Microsoft.Extensions.Logging;
using Serilog.Events;

namespace QUANOTO.Platform.Performance
{
    internal static class LoggingHelper
    {
        /// <summary>
        /// Keys of the values attached to log entries and validation debug information.
        /// </summary>
        internal enum LogKeys
        {
            SystemID,
        }

        /// <summary>
        /// A null logger short-circuits to false, so IsEnabled is only ever called on a real
        /// instance.
        /// </summary>
        internal static bool IsDebugEnabled(Microsoft.Extensions.Logging.ILogger? logger)
        {
            if (logger == null)
            {
                return false;
            }
            return logger.IsEnabled(Microsoft.Extensions.Logging.LogLevel.Debug);
        }

        internal static bool IsDebugEnabled(Serilog.ILogger? logger)
        {
            if (logger == null)
            {
                return false;
            }
            return logger.IsEnabled(LogEventLevel.Debug);
        }

        /// <summary>
        /// Trace is the Microsoft.Extensions.Logging level that pairs with Serilog's Verbose in the
        /// overload below.
        /// </summary>
        internal static bool IsVerboseEnabled(Microsoft.Extensions.Logging.ILogger? logger)
        {
            if (logger == null)
            {
                return false;
            }
            return logger.IsEnabled(Microsoft.Extensions.Logging.LogLevel.Trace);
        }

        internal static bool IsVerboseEnabled(Serilog.ILogger? logger)
        {
            if (logger == null)
            {
                return false;
            }
            return logger.IsEnabled(LogEventLevel.Verbose);
        }

        internal static void LogDebug(Microsoft.Extensions.Logging.ILogger? logger, string message)
        {
            // With a null logger both checks return false, so the LogDebug call below is only
            // reached with a non-null logger.
            if (LoggingHelper.IsDebugEnabled(logger) || LoggingHelper.IsVerboseEnabled(logger))
            {
                logger.LogDebug(message);
            }
        }

        internal static void LogDebug(Serilog.ILogger? logger, string message)
        {
            if (LoggingHelper.IsDebugEnabled(logger) || LoggingHelper.IsVerboseEnabled(logger))
            {
                logger.Debug(message);
            }
        }

        /// <summary>
        /// Errors skip the level checks and are written to any non-null logger.
        /// </summary>
        internal static void LogError(Microsoft.Extensions.Logging.ILogger? logger, Exception ex, string message)
        {
            if (logger != null)
            {
                logger.LogError(ex, message);
            }
        }

        internal static void LogError(Serilog.ILogger? logger, Exception ex, string message)
        {
            if (logger != null)
            {
                logger.Error(ex, message);
            }
        }

        internal static void LogWarning(Microsoft.Extensions.Logging.ILogger? logger, string message)
        {
            // Warnings are gated on Debug or Trace, so a logger set to Information or Warning
            // drops them; the inner null test repeats what the checks already ensure.
            if (LoggingHelper.IsDebugEnabled(logger) || LoggingHelper.IsVerboseEnabled(logger))
            {
                if (logger != null)
                {
                    logger.LogWarning(message);
                }
            }
        }

        internal static void LogWarning(Serilog.ILogger? logger, string message)
        {
            if (LoggingHelper.IsDebugEnabled(logger) || LoggingHelper.IsVerboseEnabled(logger))
            {
                if (logger != null)
                {
                    logger.Warning(message);
                }
            }
        }

        /// <summary>
        /// Information messages use the same Debug-or-Trace gate, so they also need Debug or Trace
        /// enabled.
        /// </summary>
        internal static void LogInformation(Microsoft.Extensions.Logging.ILogger? logger, string message)
        {
            if (LoggingHelper.IsDebugEnabled(logger) || LoggingHelper.IsVerboseEnabled(logger))
            {
                logger.LogInformation(message);
            }
        }

        internal static void LogInformation(Serilog.ILogger? logger, string message)
        {
            if (LoggingHelper.IsDebugEnabled(logger) || LoggingHelper.IsVerboseEnabled(logger))
            {
                logger.Information(message);
            }
        }

        /// <summary>
        /// Only Trace enables this, so a logger at Debug level writes debug messages but drops
        /// these.
        /// </summary>
        internal static void LogVerbose(Microsoft.Extensions.Logging.ILogger? logger, string message)
        {
            if (LoggingHelper.IsVerboseEnabled(logger))
            {
                logger.LogTrace(message);
            }
        }

        internal static void LogVerbose(Serilog.ILogger? logger, string message)
        {
            if (LoggingHelper.IsVerboseEnabled(logger))
            {
                logger.Verbose(message);
            }
        }
    }
}
