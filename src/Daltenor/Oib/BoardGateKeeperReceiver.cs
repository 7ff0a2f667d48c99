/*
 * Bridges board gatekeeper requests into an OIBEventHandler and writes the handler's answer back
 * onto the incoming request objects. The constructor hooks the Ping delegate of the
 * OibBoardGateKeeperEvents it is given, Start and Stop pass straight through to that events
 * object, and Dispose releases it. The two VirtualInkspotData overloads accept a request either as
 * the client extension type or already as the proxy business type, call the handler, and store the
 * result on the request instead of returning it. Exceptions are logged and, for the client type,
 * turn every sub-panel into a do-not-place state.
 */
using System;
using System.Diagnostics;
using Asm.As.Oib.Client;
using com.daltenor.mes.proxy;
using com.daltenor.mes.proxy.business;
using com.daltenor.oib.boardgatekeeper.data;

namespace Daltenor.Oib
{
    public class BoardGateKeeperReceiver : IDisposable, IReceiver
    {
        private OIBEventHandler _eventHandler;
        private readonly OibBoardGateKeeperEvents _oibBoardGateKeeperEvents;

        /// <summary>
        /// Both arguments are required, and a null one throws ArgumentNullException before anything
        /// is wired. Ping is hooked last, so the callback exists only once the handler field is
        /// set.
        /// </summary>
        public BoardGateKeeperReceiver(OibBoardGateKeeperEvents oibBoardGateKeeperEvents, OIBEventHandler eventHandler)
        {
            if(oibBoardGateKeeperEvents == null) throw new ArgumentNullException("oibBoardGateKeeperEvents");
            if (eventHandler == null) throw new ArgumentNullException("eventHandler");
            _oibBoardGateKeeperEvents = oibBoardGateKeeperEvents;
            _eventHandler = eventHandler;
            // Overwrites any Ping delegate already set on the events object, so liveness queries
            // are answered by the private Ping below.
            _oibBoardGateKeeperEvents.Ping = new Ping(Ping);
        }

        public void Start()
        {
            _oibBoardGateKeeperEvents.Start();
        }
        public void Stop()
        {
            _oibBoardGateKeeperEvents.Stop();
        }

        /// <summary>
        /// Reports true while a handler is held; since the constructor rejects a null handler and
        /// no shown code reassigns the field, this returns true.
        /// </summary>
        private bool Ping()
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "BoardGateKeeperReceiver.Ping");
            return _eventHandler != null;
        }

        public void Dispose()
        {
            if(_oibBoardGateKeeperEvents  != null)
            {
                _oibBoardGateKeeperEvents.Dispose();
            }
        }

        /// <summary>
        /// The answer is written into virtualInkspotHandlerBoardRequest.BoardRequestResult, which
        /// the caller reads after this returns. The request is converted by
        /// BoardGateKeeperHelper.get before the handler sees it.
        /// </summary>
        public void VirtualInkspotData(Asm.As.Oib.Client.CustomExtensions.VirtualInkspotHandlerBoardRequest virtualInkspotHandlerBoardRequest)
        {
            try
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Information, "BoardGateKeeperReceiver.VirtualInkspotData");
                if (_eventHandler != null)
                {
                    VirtualInkspotBoardRequest virtualInkspotBoardRequest = BoardGateKeeperHelper.get(virtualInkspotHandlerBoardRequest);                 
                    var requestResult = _eventHandler.VirtualInkspotBoardRequest(virtualInkspotBoardRequest);
                    // A null result rejects the whole board: the overall Reason and RequestResult
                    // "Rejected" are set, and every sub-panel is marked not to place with the same
                    // reason.
                    if(requestResult == null)
                    {
                        virtualInkspotHandlerBoardRequest.BoardRequestResult.Reason = "no results from dalteNor.MES.Suite";                        
                        virtualInkspotHandlerBoardRequest.BoardRequestResult.RequestResult = "Rejected";
                        for(int i=0;i<virtualInkspotHandlerBoardRequest.BoardRequestResult.VIHResult.SubPanelStates.Length;i++)
                        {
                            virtualInkspotHandlerBoardRequest.BoardRequestResult.VIHResult.SubPanelStates[i].Place = false;
                            virtualInkspotHandlerBoardRequest.BoardRequestResult.VIHResult.SubPanelStates[i].Reason = "no results from dalteNor.MES.Suite";
                        }
                    }
                    else
                    {
                        virtualInkspotHandlerBoardRequest.BoardRequestResult.Reason = requestResult.reason;
                        virtualInkspotHandlerBoardRequest.BoardRequestResult.RequestResult = requestResult.requestResult;
                        
                        // Sub-panel states are copied index by index only when the handler returns
                        // the same count the request holds. If it returns 3 states for a request
                        // with 4, or returns null, the overall reason and result are still taken,
                        // but the sub-panels keep whatever the request already held.
                        if (requestResult.subPanelStates != null)
                        {
                            if (requestResult.subPanelStates.Length == virtualInkspotHandlerBoardRequest.BoardRequestResult.VIHResult.SubPanelStates.Length)
                            {
                                for (int i = 0; i < requestResult.subPanelStates.Length; i++)
                                {
                                    virtualInkspotHandlerBoardRequest.BoardRequestResult.VIHResult.SubPanelStates[i].Place = requestResult.subPanelStates[i].place;
                                    virtualInkspotHandlerBoardRequest.BoardRequestResult.VIHResult.SubPanelStates[i].Reason = requestResult.subPanelStates[i].reason;

                                }
                            }
                        }
                    }


                    // Returning here skips the warning below, which is logged only when no handler
                    // is held.
                    return;
                }

                LogHandler.log("dalteNor-OIB", TraceEventType.Warning, "calling BoardGateKeeperReceiver.VirtualInkspotData not performed");
            }
            catch (Exception ex)
            {
                // Any failure in the conversion, the handler call or the copy marks every
                // sub-panel not to place, with the exception message as its reason. The overall
                // Reason and RequestResult are not set here, so they keep whatever value they had
                // when the exception occurred.
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "calling BoardRequestResult in eventHandler failed", ex);
                for (int i = 0; i < virtualInkspotHandlerBoardRequest.BoardRequestResult.VIHResult.SubPanelStates.Length; i++)
                {
                    virtualInkspotHandlerBoardRequest.BoardRequestResult.VIHResult.SubPanelStates[i].Place = false;
                    virtualInkspotHandlerBoardRequest.BoardRequestResult.VIHResult.SubPanelStates[i].Reason = ex.Message;
                }
            }
        }

        /// <summary>
        /// Overload for a request already in the proxy type; its log text names an xml file as the
        /// source. The handler's result replaces requestData.boardRequestResult. On an exception
        /// the error is only logged, and boardRequestResult keeps its previous value.
        /// </summary>
        public void VirtualInkspotData(VirtualInkspotBoardRequest requestData)
        {
            try
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Information, "BoardGateKeeperReceiver.VirtualInkspotData from xml-file");
                if (_eventHandler != null)
                {
                    requestData.boardRequestResult = _eventHandler.VirtualInkspotBoardRequest(requestData);
                    return;
                }

                LogHandler.log("dalteNor-OIB", TraceEventType.Warning, "calling BoardGateKeeperReceiver.VirtualInkspotData not performed");
            }
            catch (Exception ex)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "calling BoardRequestResult in eventHandler failed", ex);
            }
        }
    }
}
