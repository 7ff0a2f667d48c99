/*
 * Receives traceability data from OIB and forwards it to an OIBEventHandler. The constructor
 * rejects null for any of its three dependencies and wires the events object's TraceabilityData
 * and Ping delegates to this instance; Start and Stop forward to that object. A return code of
 * exactly RC_TRCDATA_REJECTED, or one starting with "RC_TRCDATA_REJECTED:", raises an operator
 * notification, with a fixed text or the code's suffix. TraceDataReceived always answers true;
 * failures are only logged.
 */
using System;
using System.Diagnostics;
using Asm.As.Oib.Client;
using Asm.As.Oib.Client.CustomExtensions;
using com.daltenor.mes.proxy;
using com.daltenor.mes.proxy.business;
using PackagingUnitLocation = www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnitLocation;
using TraceabilityData = www.siplace.com.OIB._2009._03.Traceability.Contracts.Data.TraceabilityData;


namespace Daltenor.Oib
{
    public class TraceabilityReceiver : IDisposable, IReceiver
    {
        private readonly OibTraceabilityEvents _oibTraceabilityEvents;
        private readonly OperatorNotificationManager _operatorNotificationManager;
        /// <summary>
        /// Assigned only in the constructor, which rejects null, so it stays non-null and Ping
        /// returns true.
        /// </summary>
        private OIBEventHandler _eventHandler;

        public TraceabilityReceiver(OibTraceabilityEvents oibTraceEvents, OIBEventHandler eventHandler, OperatorNotificationManager operatorNotificationManager)
        {
            if (oibTraceEvents == null)
                throw new ArgumentNullException("oibTraceEvents");
            if (eventHandler == null)
                throw new ArgumentNullException("eventHandler");
            if (operatorNotificationManager == null)
                throw new ArgumentNullException("operatorNotificationManager");
            _oibTraceabilityEvents = oibTraceEvents;
            _eventHandler = eventHandler;
            _operatorNotificationManager = operatorNotificationManager;

            oibTraceEvents.TraceabilityData = TraceDataReceived;
            oibTraceEvents.Ping = Ping;
        }

        public void Start()
        {
            _oibTraceabilityEvents.Start();
        }

        public void Stop()
        {
            _oibTraceabilityEvents.Stop();
        }


        /// <summary>
        /// Passed to OIB as the Ping delegate, so OIB can call it despite its private access.
        /// </summary>
        private bool Ping()
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "ITraceabilityOibService.Ping");
            return _eventHandler != null;
        }


        public bool TraceDataReceived(TraceabilityData traceabilityData)
        {
            try
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Information, "ITraceabilityOibService.NewTraceabilityData");
                if (_eventHandler != null)
                {
                    // Any exception from the handler or from the code-checking below lands in the
                    // outer catch.
                    var rc = _eventHandler.NewTraceabilityData(traceabilityData);

                    // The exact code is tested first; the prefixed form with a custom text is
                    // tested second.
                    if (rc == "RC_TRCDATA_REJECTED")
                    {

                        LogHandler.log("dalteNor-OIB", TraceEventType.Information, "received the RC_TRCDATA_REJECTED return code");
                        try
                        {
                            // A failing notification is only logged, so the data still counts as
                            // accepted toward OIB.
                            _operatorNotificationManager.TraceDataRejected("Die letzte Station wurde gestoppt, da dalteNor die Tracedaten als fehlerhaft erkannt hat.");
                        }
                        catch (Exception ex)
                        {
                            LogHandler.log("dalteNor-OIB", TraceEventType.Error, "calling OperatorNotificationManager failed", ex);
                        }
                    }
                    else if (rc.StartsWith("RC_TRCDATA_REJECTED:"))
                    {
                        // Replace removes every occurrence of the prefix, not just the leading
                        // one. For example, "RC_TRCDATA_REJECTED:Feeder empty" yields "Feeder
                        // empty".
                        var text = rc.Replace("RC_TRCDATA_REJECTED:", "");
                        LogHandler.log("dalteNor-OIB", TraceEventType.Information, "received the RC_TRCDATA_REJECTED return code with additional l message text " + text);
                        try
                        {
                            _operatorNotificationManager.TraceDataRejected(text);
                        }
                        catch (Exception ex)
                        {
                            LogHandler.log("dalteNor-OIB", TraceEventType.Error, "calling OperatorNotificationManager failed", ex);
                        }
                    }

                    return true;
                }
                LogHandler.log("dalteNor-OIB", TraceEventType.Warning, "calling ITraceabilityOibService.NewTraceabilityData not performed");
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "calling NewTraceabilityData in eventHandler failed",
                               e);
            }

            // Reached after a logged failure as well, so OIB never sees a rejection through this
            // return value.
            return true;
        }

        public void Dispose()
        {

            if (_oibTraceabilityEvents != null)
                _oibTraceabilityEvents.Dispose();
        }

    }
}
