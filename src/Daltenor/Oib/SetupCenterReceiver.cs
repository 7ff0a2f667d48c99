/*
 * Forwards OIB Setup Center notifications to an OIBEventHandler: the constructor attaches a
 * handler to the supplied OibSetupCenterEvents for each of seven event types plus queue health,
 * and Start and Stop forward to that source. Each event's report request is passed unchanged to a
 * small worker object that captures the handler and the request, then calls the matching handler
 * method on a newly started thread. PackagingUnitConsumed is dropped when the receiver was built
 * for a setup station. Health reports are only logged, and failures in dispatch or in the handler
 * are caught and logged rather than raised.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Asm.As.Oib.Client;
using com.daltenor.mes.proxy;
using com.daltenor.mes.proxy.business;
using EventArgs = System.EventArgs;

namespace Daltenor.Oib
{
    /// <summary>
    /// Receives Setup Center events and passes them to the event handler.
    /// </summary>
    public class SetupCenterReceiver : IDisposable, IReceiver
    {
        /// <summary>
        /// Used only to name the line in queue health log messages.
        /// </summary>
        private readonly string _lineFullPath;
        /// <summary>
        /// Owned by this receiver: Start, Stop and Dispose forward to it.
        /// </summary>
        private readonly OibSetupCenterEvents _oibSetupCenterEvents;

        /// <summary>
        /// Set only in the constructor; when true, PackagingUnitConsumed events are ignored.
        /// </summary>
        private bool _isSetupStation;

        /// <summary>
        /// Captured by each worker when its event arrives; a handler set afterwards is not seen by
        /// that event's worker, and a null one makes the worker log an error instead of
        /// dispatching.
        /// </summary>
        public OIBEventHandler _eventHandler { get; set; }

        public SetupCenterReceiver(OibSetupCenterEvents oibSetupCenterEvents, string lineFullPath, bool isSetupStation)
        {
            _oibSetupCenterEvents = oibSetupCenterEvents;
            _lineFullPath = lineFullPath;
            _isSetupStation = isSetupStation;

            // subscribe all events
            oibSetupCenterEvents.FeederPlaced += SetupCenterFeederPlaced;
            oibSetupCenterEvents.FeederRemoved += SetupCenterFeederRemoved;
            oibSetupCenterEvents.NewSetupActive += SetupCenterNewSetupActive;
            oibSetupCenterEvents.PackagingQuantityChanged += SetupCenterPackagingQuantityChanged;
            oibSetupCenterEvents.SetupChanged += SetupCenterSetupChanged;
            oibSetupCenterEvents.PackagingUnitConsumed += SetupCenterPackagingUnitConsumed;
            oibSetupCenterEvents.MaterialMoved += SetupCenterMaterialMoved;

            // The health handler only logs and does not affect event dispatch.
            oibSetupCenterEvents.SubscriptionHealthStatus += SetupCenterSubscriptionHealthStatus;
        }

        public void Start()
        {
            // Event delivery begins here; all handlers were attached in the constructor.
            _oibSetupCenterEvents.Start();
        }

        public void Stop()
        {
            // Stops the event source; the handlers stay attached.
            _oibSetupCenterEvents.Stop();
        }

        /// <summary>
        /// Hands the request to a new thread unchanged, with no conversion and no age filter,
        /// unlike the monitoring receiver.
        /// </summary>
        private void SetupCenterPackagingQuantityChanged(object sender, PackagingQuantityChangedEventArgs args)
        {
            // Logged before the try, so the line appears even if dispatch then fails.
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "SetupCenterNotifyReceiver.PackagingQuantityChanged");

            try
            {
                // The request is read from the event args now; from here on only the worker holds
                // it for this event.
                var thread =
                    new PackagingQuantityChangedThread(_eventHandler, args.PackagingQuantityChangedReportRequest);
                var t = new Thread(thread.ThreadFunction); // must be a non UI-Thread 
                t.Start();
            }
            catch (Exception e)
            {
                // Only failures in creating or starting the worker land here; handler exceptions
                // are caught inside the worker on its own thread.
                LogHandler.log("dalteNor-OIB", TraceEventType.Error,
                    "calling SetupCenterNotifyReceiver.PackagingQuantityChanged in eventHandler failed", e);
            }
        }

        /// <summary>
        /// Same dispatch pattern: log, capture handler and request in a worker, start a thread.
        /// </summary>
        private void SetupCenterFeederPlaced(object sender, FeederPlacedEventArgs args)
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "SetupCenterNotifyReceiver.FeederPlaced");

            try
            {
                // Each event gets its own unjoined thread, so two quick feeder events may reach
                // the handler out of order or at the same time.
                var thread = new FeederPlacedThread(_eventHandler, args.FeederPlacedReportRequest);
                var t = new Thread(thread.ThreadFunction); // must be a non UI-Thread 
                t.Start();
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error,
                    "calling SetupCenterNotifyReceiver.FeederPlaced in eventHandler failed", e);
            }
        }

        /// <summary>
        /// Same dispatch pattern for feeder removal; its order against a FeederPlaced event is not
        /// guaranteed, since each runs on its own thread.
        /// </summary>
        private void SetupCenterFeederRemoved(object sender, FeederRemovedEventArgs args)
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "SetupCenterNotifyReceiver.FeederRemoved");

            try
            {
                var thread = new FeederRemovedThread(_eventHandler, args.FeederRemovedReportRequest);
                var t = new Thread(thread.ThreadFunction); // must be a non UI-Thread 
                t.Start();
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error,
                    "calling SetupCenterNotifyReceiver.FeederRemoved in eventHandler failed", e);
            }
        }

        /// <summary>
        /// Same dispatch pattern for NewSetupActive events.
        /// </summary>
        private void SetupCenterNewSetupActive(object sender, NewSetupActiveEventArgs args)
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "SetupCenterNotifyReceiver.NewSetupActive");

            try
            {
                var thread = new NewSetupActiveThread(_eventHandler, args.NewSetupActiveReportRequest);
                var t = new Thread(thread.ThreadFunction); // must be a non UI-Thread 
                t.Start();
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error,
                    "calling SetupCenterNotifyReceiver.NewSetupActive in eventHandler failed", e);
            }
        }

        /// <summary>
        /// Same dispatch pattern for SetupChanged events.
        /// </summary>
        private void SetupCenterSetupChanged(object sender, SetupChangedEventArgs args)
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "SetupCenterNotifyReceiver.SetupChanged");

            try
            {
                var thread = new SetupChangedThread(_eventHandler, args.SetupChangedReportRequest);
                var t = new Thread(thread.ThreadFunction); // must be a non UI-Thread 
                t.Start();
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error,
                    "calling SetupCenterNotifyReceiver.SetupChanged in eventHandler failed", e);
            }
        }

        /// <summary>
        /// The only filtered event type: a receiver built with isSetupStation true logs and drops
        /// every PackagingUnitConsumed event without touching the handler.
        /// </summary>
        private void SetupCenterPackagingUnitConsumed(object sender, PackagingUnitConsumedEventArgs args)
        {
            if (_isSetupStation)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Information, "ignore PackagingUnitConsumed because in SetupStation mode");
            }
            else
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Information, "SetupCenterNotifyReceiver.PackagingUnitConsumed");

                try
                {
                    var thread = new PackagingUnitConsumedThread(_eventHandler, args.PackagingUnitConsumedReportRequest);
                    var t = new Thread(thread.ThreadFunction); // must be a non UI-Thread 
                    t.Start();
                }
                catch (Exception e)
                {
                    LogHandler.log("dalteNor-OIB", TraceEventType.Error,
                        "calling SetupCenterNotifyReceiver.PackagingUnitConsumed in eventHandler failed", e);
                }
            }
        }

        /// <summary>
        /// Public, unlike the other handlers, so it can also be called from outside the class with
        /// a sender and args; dispatch is the same.
        /// </summary>
        public void SetupCenterMaterialMoved(object sender, MaterialMovedEventArgs args)
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "SetupCenterNotifyReceiver.MaterialMoved");

            try
            {
                var thread = new MaterialMovedThread(_eventHandler, args.MaterialMovedReportRequest);
                var t = new Thread(thread.ThreadFunction); // must be a non UI-Thread 
                t.Start();
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error,
                    "calling SetupCenterNotifyReceiver.MaterialMoved in eventHandler failed", e);
            }
        }

        /// <summary>
        /// Only logs: an error when the queue check did not succeed, otherwise the queue state and
        /// message count.
        /// </summary>
        private void SetupCenterSubscriptionHealthStatus(object sender, OibServiceStatusEventArgs e)
        {
            try
            {
                if (!e.SubscriptionCheckResult.Succeeded)
                {
                    LogHandler.log("dalteNor-OIB", TraceEventType.Error,
                        string.Format("OIB Setup Center Queue for line '{0}' cound not be checked.", _lineFullPath));
                }
                else
                {
                    LogHandler.log("dalteNor-OIB", TraceEventType.Information,
                        string.Format("OIB Setup Center Queue for line '{0}' is in state '{1}' containing '{2}' messages.", _lineFullPath, e.SubscriptionCheckResult.QueueStatus, e.SubscriptionCheckResult.MessagesInQueue));
                }
            }
            catch (Exception ex)
            {
                // Covers failures while reading the check result, such as a null
                // SubscriptionCheckResult.
                LogHandler.log("dalteNor-OIB", TraceEventType.Error,
                    string.Format("OIB Setup Center Queue for line '{0}' checked failed: '{1}'.", _lineFullPath, ex.Message));
            }
        }

        #region IDisposible Members

        /// <summary>
        /// Disposes the events object handed to the constructor; the handlers attached to it are
        /// not removed.
        /// </summary>
        public void Dispose()
        {
            if(_oibSetupCenterEvents!=null)
                _oibSetupCenterEvents.Dispose();
        }
        #endregion

        #region Helper Classes

        /// <summary>
        /// Holds the handler captured at event time and the untouched request, and calls
        /// FeederPlaced once from ThreadFunction, which serves as the start method of the thread
        /// made by SetupCenterFeederPlaced.
        /// </summary>
        public class FeederPlacedThread
        {
            private readonly OIBEventHandler _eventHandler;
            private readonly www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.FeederPlacedReportRequest _request;

            public FeederPlacedThread(OIBEventHandler eventHandler,
                www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.FeederPlacedReportRequest request)
            {
                _eventHandler = eventHandler;
                _request = request;
            }

            /// <summary>
            /// Runs on the worker thread; the catch keeps a handler exception from escaping the
            /// thread, which in .NET would end the process.
            /// </summary>
            public void ThreadFunction()
            {
                // The null check happens here, on the worker, so a missing handler still costs a
                // thread start plus an error log line per event.
                if (_eventHandler != null)
                {
                    try
                    {
                        _eventHandler.FeederPlaced(_request);
                    }
                    catch (Exception e)
                    {
                        LogHandler.log("dalteNor-OIB", TraceEventType.Error,
                                       "calling SetupCenterNotifyReceiver.FeederPlaced in eventHandler failed", e);
                    }
                }
                else
                {
                    LogHandler.log("dalteNor-OIB", TraceEventType.Error,
                                   "no eventHandler set in SetupCenterNotifyReceiver.FeederPlaced");
                }
            }
        }

        /// <summary>
        /// Worker for feeder removal with the same shape as FeederPlacedThread, calling
        /// FeederRemoved once with the captured request.
        /// </summary>
        public class FeederRemovedThread
        {
            private readonly OIBEventHandler _eventHandler;
            private readonly www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.FeederRemovedReportRequest _request;

            public FeederRemovedThread(OIBEventHandler eventHandler,
                www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.FeederRemovedReportRequest request)
            {
                _eventHandler = eventHandler;
                _request = request;
            }

            /// <summary>
            /// A failed handler call is logged and not retried; the event is then lost.
            /// </summary>
            public void ThreadFunction()
            {
                if (_eventHandler != null)
                {
                    try
                    {
                        _eventHandler.FeederRemoved(_request);
                    }
                    catch (Exception e)
                    {
                        LogHandler.log("dalteNor-OIB", TraceEventType.Error,
                                       "calling SetupCenterNotifyReceiver.FeederRemoved in eventHandler failed", e);
                    }
                }
                else
                {
                    LogHandler.log("dalteNor-OIB", TraceEventType.Error,
                                   "no eventHandler set in SetupCenterNotifyReceiver.FeederRemoved");
                }
            }
        }

        /// <summary>
        /// Worker for NewSetupActive events, built and started by SetupCenterNewSetupActive.
        /// </summary>
        public class NewSetupActiveThread
        {
            private readonly OIBEventHandler _eventHandler;
            private readonly www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.NewSetupActiveReportRequest _request;

            public NewSetupActiveThread(OIBEventHandler eventHandler,
                www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.NewSetupActiveReportRequest request)
            {
                _eventHandler = eventHandler;
                _request = request;
            }

            /// <summary>
            /// Nothing is returned to the event source; the outcome shows only in the log.
            /// </summary>
            public void ThreadFunction()
            {
                if (_eventHandler != null)
                {
                    try
                    {
                        _eventHandler.NewSetupActive(_request);
                    }
                    catch (Exception e)
                    {
                        LogHandler.log("dalteNor-OIB", TraceEventType.Error,
                                       "calling SetupCenterNotifyReceiver.NewSetupActive in eventHandler failed", e);
                    }
                }
                else
                {
                    LogHandler.log("dalteNor-OIB", TraceEventType.Error,
                                   "no eventHandler set in SetupCenterNotifyReceiver.NewSetupActive");
                }
            }
        }

        /// <summary>
        /// Worker for PackagingQuantityChanged events, holding the handler and request captured at
        /// event time.
        /// </summary>
        public class PackagingQuantityChangedThread
        {
            private readonly OIBEventHandler _eventHandler;
            private readonly www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.PackagingQuantityChangedReportRequest _request;

            public PackagingQuantityChangedThread(OIBEventHandler eventHandler,
                www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.PackagingQuantityChangedReportRequest request)
            {
                _eventHandler = eventHandler;
                _request = request;
            }

            /// <summary>
            /// No check is made on the request here; a null request is passed to the handler as it
            /// is.
            /// </summary>
            public void ThreadFunction()
            {
                if (_eventHandler != null)
                {
                    try
                    {
                        _eventHandler.PackagingQuantityChanged(_request);
                    }
                    catch (Exception e)
                    {
                        LogHandler.log("dalteNor-OIB", TraceEventType.Error,
                                       "calling SetupCenterNotifyReceiver.PackagingQuantityChanged in eventHandler failed", e);
                    }
                }
                else
                {
                    LogHandler.log("dalteNor-OIB", TraceEventType.Error,
                                   "no eventHandler set in SetupCenterNotifyReceiver.PackagingQuantityChanged");
                }
            }
        }

        /// <summary>
        /// Worker for SetupChanged events, calling SetupChanged once on its own thread.
        /// </summary>
        public class SetupChangedThread
        {
            private readonly OIBEventHandler _eventHandler;
            private readonly www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.SetupChangedReportRequest _request;

            public SetupChangedThread(OIBEventHandler eventHandler,
                www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.SetupChangedReportRequest request)
            {
                _eventHandler = eventHandler;
                _request = request;
            }

            /// <summary>
            /// Each worker runs its handler call exactly once and then the thread ends.
            /// </summary>
            public void ThreadFunction()
            {
                if (_eventHandler != null)
                {
                    try
                    {
                        _eventHandler.SetupChanged(_request);
                    }
                    catch (Exception e)
                    {
                        LogHandler.log("dalteNor-OIB", TraceEventType.Error,
                                       "calling SetupCenterNotifyReceiver.SetupChanged in eventHandler failed", e);
                    }
                }
                else
                {
                    LogHandler.log("dalteNor-OIB", TraceEventType.Error,
                                   "no eventHandler set in SetupCenterNotifyReceiver.SetupChanged");
                }
            }
        }

        /// <summary>
        /// Worker for PackagingUnitConsumed events; it is only created when the receiver is not in
        /// setup-station mode.
        /// </summary>
        public class PackagingUnitConsumedThread
        {
            private readonly OIBEventHandler _eventHandler;
            private readonly www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.PackagingUnitConsumedReportRequest _request;

            public PackagingUnitConsumedThread(OIBEventHandler eventHandler,
                www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.PackagingUnitConsumedReportRequest request)
            {
                _eventHandler = eventHandler;
                _request = request;
            }

            /// <summary>
            /// Reached only outside setup-station mode, since the dispatching handler drops these
            /// events otherwise.
            /// </summary>
            public void ThreadFunction()
            {
                if (_eventHandler != null)
                {
                    try
                    {
                        _eventHandler.PackagingUnitConsumed(_request);
                    }
                    catch (Exception e)
                    {
                        LogHandler.log("dalteNor-OIB", TraceEventType.Error,
                                       "calling SetupCenterNotifyReceiver.PackagingUnitConsumed in eventHandler failed", e);
                    }
                }
                else
                {
                    LogHandler.log("dalteNor-OIB", TraceEventType.Error,
                                   "no eventHandler set in SetupCenterNotifyReceiver.PackagingUnitConsumed");
                }
            }
        }

        /// <summary>
        /// Worker for MaterialMoved events, created by the public SetupCenterMaterialMoved handler.
        /// </summary>
        public class MaterialMovedThread
        {
            private readonly OIBEventHandler _eventHandler;
            private readonly www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.MaterialMovedReportRequest _request;

            public MaterialMovedThread(OIBEventHandler eventHandler,
                www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.MaterialMovedReportRequest request)
            {
                _eventHandler = eventHandler;
                _request = request;
            }

            /// <summary>
            /// Several workers may run at once, so the handler may be entered concurrently from
            /// several threads.
            /// </summary>
            public void ThreadFunction()
            {
                if (_eventHandler != null)
                {
                    try
                    {
                        _eventHandler.MaterialMoved(_request);
                    }
                    catch (Exception e)
                    {
                        LogHandler.log("dalteNor-OIB", TraceEventType.Error,
                                       "calling SetupCenterNotifyReceiver.MaterialMoved in eventHandler failed", e);
                    }
                }
                else
                {
                    LogHandler.log("dalteNor-OIB", TraceEventType.Error,
                                   "no eventHandler set in SetupCenterNotifyReceiver.MaterialMoved");
                }
            }
        }

        #endregion
    }
}
