/*
 * Static logging wrapper over NLog that never lets a logging error escape. A logger named
 * "GarveRelLogger" is created on first use, with Debug disabled on the first configuration rule
 * matching that name. Every public method guards against a null logger and swallows exceptions.
 * Debug calls do nothing.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace GarveRel.Shared
{
    public static class LogUtil
    {
        private static String loggerName = "GarveRelLogger";
        private static object syncObject = new object();

        /// <summary>
        /// Created lazily with double-checked locking. If creation throws, it stays null and the
        /// next access tries again.
        /// </summary>
        private static NLog.Logger logger = null;
        private static NLog.Logger Logger
        {
            get
            {
                if (logger == null)
                {
                    lock (syncObject)
                    {
                        if (logger == null)
                        {
                            try
                            {
                                // A missing NLog configuration makes the loop throw, which leaves
                                // the logger null.
                                NLog.Config.LoggingConfiguration configuration =
                                NLog.LogManager.Configuration;
                                foreach (NLog.Config.LoggingRule rule in configuration.LoggingRules)
                                {
                                    if (rule.NameMatches(loggerName))
                                    {
                                        rule.DisableLoggingForLevel(NLog.LogLevel.Debug);
                                        // Only the first matching rule has Debug disabled. Later
                                        // rules for the same name keep their levels.
                                        break;
                                    }
                                }

                                logger = NLog.LogManager.GetLogger(loggerName);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                return logger;
            }
        }

        /// <summary>
        /// When an inner exception exists, the outer type and message are kept but the stack trace
        /// is the inner one's. The parts are joined with no separator after the message.
        /// </summary>
        private static String FormatException(Exception ex)
        {
            String result = String.Empty;
            if (ex.InnerException != null)
            {
                result = ex.GetType().FullName + ":" + ex.Message + ex.InnerException.StackTrace;
            }
            else
            {
                result = ex.GetType().FullName + ":" + ex.Message + ex.StackTrace;
            }

            return result;
        }

        /// <summary>
        /// Both Debug overloads are empty, so debug messages are dropped whatever the
        /// configuration.
        /// </summary>
        public static void Debug(String message)
        {
        }

        public static void Debug(String message, params Object[] args)
        {
        }

        /// <summary>
        /// The remaining methods share one pattern: read Logger, which may create it, skip if it is
        /// null, and ignore any exception.
        /// </summary>
        public static void Info(String message)
        {
            try
            {
                if (Logger != null)
                    Logger.Info(message);
            }
            catch
            {
            }
        }

        public static void Info(String message, params Object[] args)
        {
            try
            {
                if (Logger != null)
                    Logger.Info(message, args);
            }
            catch
            {
            }
        }

        public static void Warn(String message)
        {
            try
            {
                if (Logger != null)
                    Logger.Warn(message);
            }
            catch
            {
            }
        }

        public static void Warn(String message, params Object[] args)
        {
            try
            {
                if (Logger != null)
                    Logger.Warn(message, args);
            }
            catch
            {
            }
        }

        public static void Error(String message)
        {
            try
            {
                if (Logger != null)
                    Logger.Error(message);
            }
            catch
            {
            }
        }

        public static void Error(String message, params Object[] args)
        {
            try
            {
                if (Logger != null)
                    Logger.Error(message, args);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Example: Error("Save", ex) for an InvalidOperationException with message "bad" logs
        /// "Save:System.InvalidOperationException:bad" followed by the stack trace.
        /// </summary>
        public static void Error(String message, Exception ex)
        {
            try
            {
                if (Logger != null)
                    Logger.Error(message + ":" + LogUtil.FormatException(ex));
            }
            catch
            {
            }
        }

        public static void Fatal(String message)
        {
            try
            {
                if (Logger != null)
                    Logger.Fatal(message);
            }
            catch
            {
            }
        }

        public static void Fatal(String message, params Object[] args)
        {
            try
            {
                if (Logger != null)
                    Logger.Fatal(message, args);
            }
            catch
            {
            }
        }

        public static void Fatal(String message, Exception ex)
        {
            try
            {
                if (Logger != null)
                    Logger.Fatal(message + ":" + LogUtil.FormatException(ex));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Flushes through LogManager directly, so it runs even when the logger was never created.
        /// </summary>
        public static void Flush()
        {
            try
            {
                NLog.LogManager.Flush();
            }
            catch
            {
            }
        }
    }
}
