/*
 * Sends log messages to a log4net logger and a System.Diagnostics TraceSource, both held
 * statically and set up once when the class is first used. Callers pass a TraceEventType. Errors
 * and critical events go to both sinks, while information, verbose and warning messages go to
 * log4net only. Listeners added through addListener receive the TraceSource output, and one lock
 * serialises every write across threads.
 */
using log4net;
using System;
using System.Diagnostics;

namespace com.daltenor.mes.proxy
{
    public class LogHandler
    {
		private static Object lockObject = new Object();

        protected static readonly ILog logger = LogManager.GetLogger(com.daltenor.mes.proxy.Constants.LOGGER);

        private static TraceSource ts = new TraceSource(Constants.SERVICE_NAME, SourceLevels.All);

        static LogHandler()
        {
            // Runs once before any static member is first used, so log4net has read its XML
            // configuration before the first message is written.
            log4net.Config.XmlConfigurator.Configure();
        }

        public static void addListener(TraceListener listener)
        {
            ts.Listeners.Add(listener);
        }

        public static void log(String loggerName, TraceEventType level, String message)
        {
            log(loggerName, level, message, null);
        }

        public static void log(String loggerName, TraceEventType level, String message, Exception e)
        {
            try
            {
                lock (lockObject)
                {
                    // important: ROOT logger setting in log4net.config must not be DEGUG, otherwise log4net debug logging is enabled
                    switch (level)
                    {
                        // TraceSource events carry the fixed event id 10. They are flushed at once
                        // so listeners get them even if the process ends right after.
                        case TraceEventType.Critical:
                            ts.TraceEvent(level, 10, message);
                            ts.Flush();
                            logger.Fatal(message, e);
                            break;
                        case TraceEventType.Error:
                            ts.TraceEvent(level, 10, message);
                            ts.Flush(); 
                            logger.Error(message, e);
                            break;
                        case TraceEventType.Information:
                            logger.Info(message, e);
                            break;
                        case TraceEventType.Verbose:
                            logger.Debug(message, e);
                            break;
                        case TraceEventType.Warning:
                            logger.Warn(message, e);
                            break;
                        // Any other level, such as Start, Stop, Suspend, Resume or Transfer,
                        // reaches both sinks, and log4net records it as Info.
                        default:
                            logger.Info(message, e);
                            ts.TraceEvent(level, 10, message);
                            ts.Flush();
                            break;
                    }
                }
            }
            catch (System.Threading.ThreadInterruptedException)
            {
                // some other thread hard-killed our thread during system shutdown - we can only ignore this silently...
            }
        }
    }
}
