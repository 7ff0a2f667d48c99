/*
 * Forwards line-changeover notifications from the ChangeoverManager to an OIBEventHandler. The
 * constructor subscribes to the manager's LineChangeover event, so notifications flow as soon as
 * the receiver exists, and Start and Stop do nothing. For each event, the handler converts the
 * arguments with LineChangeoverEventHelper and passes them to a LineChangeoverThread that runs on
 * a new thread, so the event source is not held up by the downstream call.
 * getCurrentLineProductionData returns the same converted data on request, synchronously.
 */
using System;
using System.Diagnostics;
using System.Threading;

using Asm.As.Oib.Client.CustomExtensions;
using Asm.As.Oib.SiplacePro.Proxy.Architecture.BaseClasses;

using com.daltenor.mes.proxy;
using com.daltenor.mes.proxy.business;
using com.daltenor.oib.setupcenter.data;
using com.daltenor.mes.setupcenter.data;

namespace Daltenor.Oib
{
    public class ChangeoverReceiver : IReceiver
    {
        private readonly ChangeoverManager _changeoverManager;
        /// <summary>
        /// Read when each event arrives and passed into that event's thread. If it is null at that
        /// moment, the worker thread logs an error and drops the event.
        /// </summary>
        public OIBEventHandler _eventHandler { get; set; }

        public ChangeoverReceiver(ChangeoverManager changeoverManager)
        {
            _changeoverManager = changeoverManager;     //Hook Up
            _changeoverManager.LineChangeover += ChangeoverManagerLineChangeover;
        }

        public void Start()
        {
            //noop
        }

        public void Stop()
        {
            //noop
        }

        public void ChangeoverManagerLineChangeover(object sender, Asm.As.Oib.Client.CustomExtensions.LineChangeoverEventArgs args)
        {
            try
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Information, String.Format("Changeover completed for line '{0}'", args.Line.Name));
                com.daltenor.oib.setupcenter.data.LineChangeoverEventArgs lineChangeoverEventArgs = LineChangeoverEventHelper.get(args);
                // The handler is captured here, so replacing _eventHandler later affects only
                // events that arrive afterwards. Each event gets its own thread, so two quick
                // changeovers can reach the handler in either order.
                var lineChangeoverThread = new LineChangeoverThread(_eventHandler, lineChangeoverEventArgs);
                var thread = new Thread(lineChangeoverThread.ThreadFunction);
                thread.Start();
            }
            catch (Exception ex)
            {
                // Only failures in conversion or thread start land here. Failures inside the
                // handler call happen on the worker thread and are caught there.
                LogHandler.log("dalteNor-OIB", TraceEventType.Information, String.Format("LineChangeover could not be pushed to java receiver"), ex);
            }
        }

        internal com.daltenor.oib.setupcenter.data.LineChangeoverEventArgs getCurrentLineProductionData()
        {
            return LineChangeoverEventHelper.get(_changeoverManager.GetCurrentLineProductionData());
        }

        public class LineChangeoverThread
        {
            readonly com.daltenor.oib.setupcenter.data.LineChangeoverEventArgs _request;
            readonly OIBEventHandler _eventHandler;

            public LineChangeoverThread(OIBEventHandler eventHandler, com.daltenor.oib.setupcenter.data.LineChangeoverEventArgs eventArgs)
            {
                _eventHandler = eventHandler;
                _request = eventArgs;
            }

            public void ThreadFunction()
            {
                // If no handler has been set, the event is logged as an error and dropped.
                // Exceptions from LineChangeoverEvent are logged on this thread.
                if (_eventHandler == null)
                {
                    LogHandler.log("dalteNor-OIB", TraceEventType.Error,
                            "no eventHandler set in ChangeoverReceiver.LineChangeoverThread");
                }
                else
                {
                    try
                    {
                        _eventHandler.LineChangeoverEvent(_request);
                    }
                    catch (Exception ex)
                    {
                        LogHandler.log("dalteNor-OIB", TraceEventType.Information, String.Format("LineChangeover could not be pushed to java receiver"), ex);
                    }
                }
            }
        }
    }
}
