/*
 * Bridges OIB monitoring notifications to an OIBEventHandler: the constructor attaches handlers to
 * the supplied OibMonitoringEvents and reads two maximum ages from the application settings, and
 * Start and Stop forward to that event source. Board-processed and station events older than their
 * configured age are dropped; the rest are converted to the proxy model and handed to the handler
 * on a fresh thread per event. Two overloads accept data already in the proxy model and skip both
 * the age check and the conversion. Queue health reports are only logged. Failures while handling
 * events are caught and logged rather than raised to the event source.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Threading;
using Asm.As.Oib.Client;
using Asm.As.Oib.Monitoring.Proxy.Business.EventArgs;
using ProcessedBoard = Asm.As.Oib.Monitoring.Proxy.Business.Objects.ProcessedBoard;
using com.daltenor.mes.proxy;
using com.daltenor.mes.proxy.business;
using com.daltenor.oib.monitoring.data;

namespace Daltenor.Oib
{
    /// <summary>
    /// Receives Monitoring events and passes them to the event handler.
    /// </summary>
    public class MonitoringReceiver : IDisposable, IReceiver
    {
        /// <summary>
        /// Used only to name the line in queue health log messages.
        /// </summary>
        private readonly string _lineFullPath;
        /// <summary>
        /// Owned by this receiver from construction on: Start, Stop and Dispose all forward to it.
        /// </summary>
        private readonly OibMonitoringEvents _oibMonitoringEvents;

        /// <summary>
        /// Read when an event arrives, not when its worker runs, so a value set after an event
        /// arrives does not reach that event's worker; while null, workers only log an error.
        /// </summary>
        public OIBEventHandler _eventHandler { get; set; }

        /// <summary>
        /// Zero or negative means no age filter; the constructor replaces this from the
        /// "BoardProcessedDataMaxAge" setting.
        /// </summary>
        private TimeSpan boardProcessedMaxAge = new TimeSpan(0, 0, 0);
        /// <summary>
        /// Same rule as the board age, taken from the "StationEventMaxAge" setting.
        /// </summary>
        private TimeSpan stationEventMaxAge = new TimeSpan(0, 0, 0);

        public MonitoringReceiver(OibMonitoringEvents oibMonitoringEvents, string lineFullPath)
        {
            _oibMonitoringEvents = oibMonitoringEvents;
            _lineFullPath = lineFullPath;
            // Subscribing here means the handlers are in place before any call to Start.
            oibMonitoringEvents.BoardProcessed += BoardProcessedEventReceived;
            oibMonitoringEvents.StationEvent += StationEventReceived;

            oibMonitoringEvents.SubscriptionHealthStatus += MonitoringSubscriptionHealthStatus;

            try
            {
                // The value goes through TimeSpan.Parse, so "02:00:00" means two hours and
                // "1.00:00:00" one day.
                String strRes = (String)new AppSettingsReader().GetValue("BoardProcessedDataMaxAge", typeof(String));
                boardProcessedMaxAge = TimeSpan.Parse(strRes);
            }
            catch (FormatException)
            {
                // A value that is present but unparsable falls back to 24 hours, whereas any other
                // failure, such as a missing key or an out-of-range value, ends in the catch below
                // with no age limit at all.
                LogHandler.log("dalteNor-OIB", TraceEventType.Information, "configured Value for 'BoardProcessedDataMaxAge' is invalid, use default value");
                this.boardProcessedMaxAge = new TimeSpan(24, 0, 0);
            }
            catch (Exception)
            {
                // Zero disables filtering; the reason is not logged, only the "no maximum age"
                // line below.
                this.boardProcessedMaxAge = new TimeSpan(0, 0, 0);
            }

            // Testing Ticks > 0 treats a negative configured span, such as "-01:00:00", the same
            // as zero: no filter.
            if (boardProcessedMaxAge.Ticks > 0)
                LogHandler.log("dalteNor-OIB", TraceEventType.Information, "maximum age for BoardProcessedMessages = " + boardProcessedMaxAge.ToString());
            else
                LogHandler.log("dalteNor-OIB", TraceEventType.Information, "no maximum age for BoardProcessedMessages");

            try
            {
                // Parsed the same way as the board setting, with the same fallbacks below: 24
                // hours on a format error, no limit on any other failure.
                String strRes = (String)new AppSettingsReader().GetValue("StationEventMaxAge", typeof(String));
                stationEventMaxAge = TimeSpan.Parse(strRes);
            }
            catch (FormatException)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Information, "configured Value for 'StationEventMaxAge' is invalid, use default value");
                stationEventMaxAge= new TimeSpan(24, 0, 0);
            }
            catch (Exception)
            {
                stationEventMaxAge = new TimeSpan(0, 0, 0);
            }

            if (stationEventMaxAge.Ticks > 0)
                LogHandler.log("dalteNor-OIB", TraceEventType.Information, "maximum age for StationEventMaxAge = " + stationEventMaxAge.ToString());
            else
                LogHandler.log("dalteNor-OIB", TraceEventType.Information, "no maximum age for StationEventMaxAge");
        }

        /// <summary>
        /// Activates the message processing.
        /// </summary>
        public void Start()
        {
            // Event delivery from the source begins here; the handlers were attached in the
            // constructor.
            _oibMonitoringEvents.Start();
        }

        /// <summary>
        /// Deactivates the message processing.
        /// </summary>
        public void Stop()
        {
            // Only the event source is stopped; the handlers stay attached.
            _oibMonitoringEvents.Stop();
        }

        /// <summary>Invoked when a monitoring event is received.</summary>
        /// <remarks>Invoked when a monitoring event is received. The data are converted to a <see cref="com.daltenor.oib"/>
        /// object model.</remarks>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The args.</param>
        public void BoardProcessedEventReceived(object sender, BoardProcessedEventArgs args)
        {
            try
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Information, "BoardProcessedEventArgs");

                // Filtering applies only for a positive maximum age.
                if (boardProcessedMaxAge.Ticks > 0)
                {
                    bool found = false;
                    // The cutoff is now minus the maximum age, e.g. at 10:00 local with a two-hour
                    // maximum it is 08:00 local; converting it to UTC lets it compare with station
                    // times of any DateTimeKind, since ToUniversalTime takes an unspecified kind
                    // as local.
                    DateTime oldest = DateTime.Now.Add(new TimeSpan(-boardProcessedMaxAge.Ticks));
                    DateTime oldestUtc = oldest.ToUniversalTime();
                    // A single board older than the cutoff drops the whole event; the loop still
                    // runs to the end so each old board gets its own log line. An empty board list
                    // leaves found false and the event passes.
                    foreach (ProcessedBoard pb in args.BoardProcessedData.ProcessedBoards)
                    {
                        // With the 08:00 cutoff, a board at 07:59 is older and trips the filter;
                        // one at exactly 08:00 is kept because the comparison is strict.
                        if (pb.StationTime.ToUniversalTime().Ticks < oldestUtc.Ticks)
                        {
                            LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "found old BoardProcessedEvent from " + pb.StationTime.ToUniversalTime().ToString() + ", oldest message to be processed is " + oldestUtc.ToString());
                            found = true;
                        }
                    }
                    if (found)
                    {
                        LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "ignore BoardProcessedEvent because one of its stationEvents is older than configured time " + boardProcessedMaxAge.ToString());
                        return;
                    }
                }
                BoardProcessedData bpdOib;
                // Converts the OIB data into the proxy model the handler expects; a conversion
                // failure lands in the catch below and the event is lost.
                bpdOib =  BoardProcessedDataHelper.get(args.BoardProcessedData);

                // Each event runs on its own new thread that is never joined, so this method
                // returns before the handler finishes and the handler may see events in a
                // different order than they arrived.
                var thread = new BoardProcessedThread(_eventHandler, bpdOib);
                var t = new Thread(thread.ThreadFunction); // must be a non UI-Thread 
                t.Start();
            }
            catch (Exception e)
            {
                // Errors from filtering, conversion or starting the thread end here; the event is
                // dropped and nothing is raised to the event source.
                LogHandler.log("dalteNor-OIB", TraceEventType.Error,
                               "BoardProcessedEventArgs failed", e);
            }
        }

        /// <summary>Invoked when a monitoring event is received.</summary>
        /// <remarks>Invoked when a monitoring event is received. The data are converted to a <see cref="com.daltenor.oib"/>
        /// object model.</remarks>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The args.</param>
        public void StationEventReceived(object sender, StationEventArgs args)
        {
            try
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Information, "StationEventReceived");

                // Same cutoff arithmetic as for board events, applied to the single station time.
                if (stationEventMaxAge.Ticks > 0)
                {
                    DateTime oldest = DateTime.Now.Add(new TimeSpan(-stationEventMaxAge.Ticks));
                    DateTime oldestUtc = oldest.ToUniversalTime();
                    // A null composite skips the age check and goes on to conversion as it is.
                    if (args.StationEventComposite != null && args.StationEventComposite.StationTime.ToUniversalTime().Ticks < oldestUtc.Ticks)
                    {
                        LogHandler.log("dalteNor-OIB", TraceEventType.Information, "ignore StationEvent because its time '"+ args.StationEventComposite.StationTime.ToUniversalTime() + "' is older than configured time " + stationEventMaxAge.ToString());
                        return;
                    }
                }
                StationEventComposite seaOib;
                // Converts to the proxy model; a failure here is logged below and the event is
                // lost.
                seaOib =  StationEventCompositeHelper.get(args.StationEventComposite);

                // Dispatched unjoined like board events, so station and board events may reach the
                // handler concurrently and out of order.
                var thread = new StationEventThread(_eventHandler, seaOib);
                var t = new Thread(thread.ThreadFunction); // must be a non UI-Thread 
                t.Start();
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error,
                               "StationEventArgs failed", e);
            }
        }

        /// <summary>
        /// Only logs; the health report never changes how events are handled.
        /// </summary>
        private void MonitoringSubscriptionHealthStatus(object sender, OibServiceStatusEventArgs e)
        {
            try
            {
                // A failed check logs an error without queue figures; a successful one logs the
                // queue state and message count.
                if (!e.SubscriptionCheckResult.Succeeded)
                {
                    LogHandler.log("dalteNor-OIB", TraceEventType.Error,
                        string.Format("OIB Monitoring Queue for line '{0}' cound not be checked.", _lineFullPath));
                }
                else
                {
                    LogHandler.log("dalteNor-OIB", TraceEventType.Information,
                       string.Format("OIB Monitoring Queue for line '{0}' is in state '{1}' containing '{2}' messages.", _lineFullPath, e.SubscriptionCheckResult.QueueStatus, e.SubscriptionCheckResult.MessagesInQueue));
                }
            }
            catch (Exception ex)
            {
                // Covers failures while reading the check result, such as a null
                // SubscriptionCheckResult.
                LogHandler.log("dalteNor-OIB", TraceEventType.Error,
                    string.Format("OIB Monitoring Queue for line '{0}' checked failed: '{1}'.", _lineFullPath, ex.Message));
            }
        }

        /// <summary>
        /// Takes a composite already in the proxy model, so neither the age filter nor conversion
        /// applies; dispatch is otherwise the same.
        /// </summary>
        public void StationEventReceived(StationEventComposite sea)
        {
            try
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Information, "StationEventReceived");

                var thread = new StationEventThread(_eventHandler, sea);
                var t = new Thread(thread.ThreadFunction); // must be a non UI-Thread 
                t.Start();
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error,
                               "StationEventArgs failed", e);
            }
        }

        /// <summary>
        /// Board counterpart of the overload above: no age filter, no conversion, same threaded
        /// dispatch.
        /// </summary>
        public void BoardProcesseDataReceived(BoardProcessedData boardProcessedData)
        {
            try
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Information, "BoardProcessedData");

                var thread = new BoardProcessedThread(_eventHandler, boardProcessedData);
                var t = new Thread(thread.ThreadFunction); // must be a non UI-Thread 
                t.Start();
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error,
                               "BoardProcessedData failed", e);
            }
        }

        #region IDisposible Members
        /// <summary>
        /// Disposes the events object handed to the constructor, which this receiver therefore
        /// owns; the handlers attached to it are not removed.
        /// </summary>
        public void Dispose()
        {
            if (_oibMonitoringEvents != null)
                _oibMonitoringEvents.Dispose();
        }
        #endregion

        #region Helper Classes

        /// <summary>
        /// Captures the handler at event time, like the station worker below. Handler exceptions on
        /// this thread are logged, so they cannot end the process.
        /// </summary>
        private class BoardProcessedThread
        {
            private readonly OIBEventHandler _eventHandler;
            private readonly BoardProcessedData _request;

            public BoardProcessedThread(OIBEventHandler eventHandler, BoardProcessedData request)
            {
                _eventHandler = eventHandler;
                _request = request;
            }

            public void ThreadFunction()
            {
                // The null check runs on the worker thread, so a missing handler still costs a
                // thread start and an error log line per event.
                if (_eventHandler != null)
                {
                    try
                    {
                        _eventHandler.BoardProcessedEventReceived(_request);
                    }
                    catch (Exception e)
                    {
                        LogHandler.log("dalteNor-OIB", TraceEventType.Error,
                                       "BoardProcessedData failed", e);
                    }
                }
                else
                {
                    LogHandler.log("dalteNor-OIB", TraceEventType.Error,
                                   "no eventHandler set in MonitoringReceiver.SetupChanged");
                }
            }
        }

        /// <summary>
        /// Public counterpart of the board worker for station events: it holds the handler captured
        /// at event time and the converted composite, and calls the handler once on its own thread.
        /// </summary>
        public class StationEventThread
        {
            private readonly StationEventComposite _request;
            private readonly OIBEventHandler _eventHandler;

            public StationEventThread(OIBEventHandler eventHandler, StationEventComposite request)
            {
                _eventHandler = eventHandler;
                _request = request;
            }

            /// <summary>
            /// Catching inside the thread's start method keeps a handler exception from escaping
            /// the thread, which in .NET would end the process.
            /// </summary>
            public void ThreadFunction()
            {
                // A handler that was null when the event arrived stays null here even if one is
                // set later.
                if (_eventHandler != null)
                {
                    try
                    {
                        _eventHandler.StationEventReceived(_request);
                    }
                    catch (Exception e)
                    {
                        LogHandler.log("dalteNor-OIB", TraceEventType.Error,
                                       "StationEventArgs failed", e);
                    }
                }
                else
                {
                    LogHandler.log("dalteNor-OIB", TraceEventType.Error,
                                   "no eventHandler set in MonitoringReceiver.StationEventComposite");
                }
            }
        }
        #endregion
    }
}
