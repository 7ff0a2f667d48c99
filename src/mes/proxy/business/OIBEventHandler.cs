/*
 * Receives SIPLACE OIB calls on one WCF service object and relays each to a receiver reached
 * through AdapterControl. The calls are setup-center notifications, external-control queries,
 * traceability check-ins, monitoring, line-control, changeover and board-gatekeeper events. Most
 * entry points run the same path: log, convert the contract type with a ...Helper.get where
 * needed, record it through MessageWriter, open a per-call OIBEvents proxy on a named channel,
 * forward, and release that proxy in finally. Forwarding failures are logged and swallowed, so
 * notifications still return an empty response and queries substitute a rejection or failure
 * answer. The line name and collaborators are shared by all calls because the service runs as a
 * single instance.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceModel.Description;

using com.daltenor.oib;
using com.daltenor.oib.setupcenter.service;
using com.daltenor.oib.setupcenter.data;
using com.daltenor.oib.monitoring.service;
using com.daltenor.oib.monitoring.data;
using com.daltenor.oib.linecontrol.service;
using com.daltenor.oib.linecontrol.data;
using com.daltenor.oib.traceability.service;
using com.daltenor.oib.traceability.data;
using com.daltenor.oib.boardgatekeeper.service;
using com.daltenor.oib.boardgatekeeper.data;

namespace com.daltenor.mes.proxy.business
{
    /// <summary>
    /// InstanceContextMode.Single makes WCF route every call on every implemented contract to this
    /// one object, so _lineName, _serviceImpl and the injected collaborators are shared by all
    /// incoming messages.
    /// </summary>
    [ServiceBehaviorAttribute(InstanceContextMode = InstanceContextMode.Single)]
    public class OIBEventHandler : www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.ISiplaceSetupCenterNotifyDuplex
                                   , www.siplace.com.OIB._2009._03.Traceability.Contracts.Service.ITraceabilityOibService
                                   , www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.ISiplaceSetupCenterExternalControl 
                                   , IMonitoringReceiver
                                   , ILineControlReceiver
                                   , IAdapterNotify
                                   , IChangeoverManager
                                   , IBoardGateKeeper
    {
        /// <summary>
        /// Records converted requests and returned results. Most forwarding methods call output
        /// before opening a channel, so the message is recorded even when forwarding fails
        /// afterwards.
        /// </summary>
        private readonly MessageWriter _messageWriter;
        /// <summary>
        /// Provides a connection per channel name to GetEventHandler; RegisterAdapter also hands
        /// its proxy back to this object through closeHandler.
        /// </summary>
        private readonly AdapterControl _adapterControl;
        private OIBServiceImpl _serviceImpl;
        /// <summary>
        /// Filter for DownloadEvent; while it is null, downloads for any line are forwarded.
        /// </summary>
        private String _lineName;

        public OIBServiceImpl serviceImpl
        {
            get { return this._serviceImpl; }
            set { this._serviceImpl = value; }
        }

        /// <summary>
        /// Both collaborators are required, and the checks run before either field is assigned, so
        /// a null argument fails construction with ArgumentNullException naming that parameter.
        /// </summary>
        public OIBEventHandler(AdapterControl adapterControl, MessageWriter messageWriter)
        {
            if (adapterControl == null)
            {
                throw new ArgumentNullException("adapterControl");
            }
            if (messageWriter == null)
            {
                throw new ArgumentNullException("messageWriter");
            }
            this._adapterControl = adapterControl;
            this._messageWriter = messageWriter;
        }

        public OIBEventHandler()
        {
            ;
        }

        /// <summary>
        /// Looks up the connection for one named channel and casts its transparent proxy to
        /// OIBEvents. Callers make this call inside their try, so a failed lookup or an
        /// InvalidCastException from the cast lands in the caller's catch, and each caller owns the
        /// returned proxy and releases it in its finally.
        /// </summary>
        private com.daltenor.mes.domain.OIBEvents GetEventHandler(string channelName)
        {
            return (com.daltenor.mes.domain.OIBEvents)_adapterControl.GetDataInterfaceConnection(channelName).GetTransparentProxy();
        }

        ///
        /// Changeover manager events
        /// 
        #region IChangeoverManagerEvents

        public www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.FeederPlacedResponse
            FeederPlaced(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.FeederPlacedReportRequest request)
        {
            // The response is always an empty FeederPlacedResponse, so the OIB side cannot tell
            // whether the receiver got the event; a failed push shows up only in the error log.
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "received FeederPlaced");

            // Conversion and recording sit outside the try, so an exception from the helper or the
            // writer propagates to the WCF caller instead of being logged here, and no channel is
            // opened.
            FeederPlacedReport _request = FeederPlacedReportHelper.get(request.FeederPlacedReport);
            _messageWriter.output(_request);

            // Declared before try so finally can tell whether a proxy was actually opened; it
            // stays null when GetEventHandler throws.
            com.daltenor.mes.domain.OIBEvents eventHandler = null;
            try
            {
                // The channel name picks which connection GetDataInterfaceConnection returns; each
                // notification type uses its own name.
                eventHandler = GetEventHandler("FeederPlacedChannel");
                // An exception from the receiver, the cast or the lookup is caught below and does
                // not reach the OIB caller.
                eventHandler.FeederPlaced(_request);
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "failed to push FeederPlaced to java receiver", e);
            }
            finally
            {
                // for an InChannel we need an eventHandler for every incoming call-> shutdown is needed, otherwise we run into resource leakage!
                if (eventHandler != null)
                {
                    // The null check keeps finally from throwing on a proxy that was never opened,
                    // which would otherwise replace the logged outcome with a new exception.
                    eventHandler.shutdown();
                }
            }
            // Reached whether or not the push succeeded, because the catch only logs.
            return new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.FeederPlacedResponse();
        }

        public www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.FeederRemovedResponse
            FeederRemoved(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.FeederRemovedReportRequest request)
        {
            // Same relay as FeederPlaced; only the report type, its helper and the channel name
            // differ.
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "received FeederRemoved");

            // Converted before the try, so a malformed report propagates to the caller rather than
            // being logged as a failed push.
            FeederRemovedReport _request = FeederRemovedReportHelper.get(request.FeederRemovedReport);
            _messageWriter.output(_request);

            com.daltenor.mes.domain.OIBEvents eventHandler = null;
            try
            {
                // A removal goes on its own channel, separate from FeederPlacedChannel, so the
                // receiver can tell the two apart by connection.
                eventHandler = GetEventHandler("FeederRemovedChannel");
                eventHandler.FeederRemoved(_request);
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "failed to push FeederRemoved to java receiver", e);
            }
            finally
            {
                // for an InChannel we need an eventHandler for every incoming call-> shutdown is needed, otherwise we run into resource leakage!
                if (eventHandler != null)
                {
                    eventHandler.shutdown();
                }
            }
            return new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.FeederRemovedResponse();
        }

        public www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.MessagesReceivedResponse
            MessagesReceived(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.MessagesReceivedReportRequest request)
        {
            // Message reports follow the feeder relay; the converted report is recorded before any
            // channel is opened.
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "received MessagesReceived");

            MessagesReceivedReport _request = MessagesReceivedReportHelper.get(request.MessagesReceivedReport);
            _messageWriter.output(_request);

            com.daltenor.mes.domain.OIBEvents eventHandler = null;
            try
            {
                // One proxy per call: a new connection proxy is requested here and shut down in
                // finally before the response is returned.
                eventHandler = GetEventHandler("MessagesReceivedChannel");
                eventHandler.MessagesReceived(_request);
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "failed to push MessagesReceived to java receiver", e);
            }
            finally
            {
                // for an InChannel we need an eventHandler for every incoming call-> shutdown is needed, otherwise we run into resource leakage!
                if (eventHandler != null)
                {
                    eventHandler.shutdown();
                }
            }
            return new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.MessagesReceivedResponse();
        }

        public www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.NewSetupActiveResponse
            NewSetupActive(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.NewSetupActiveReportRequest request)
        {
            // Activation of a new setup is relayed on NewSetupActiveChannel with the same log,
            // convert, record, forward order.
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "received NewSetupActive");
            
            // The helper maps the contract's NewSetupActiveReport into the com.daltenor.oib type
            // the receiver expects.
            NewSetupActiveReport _request = NewSetupActiveReportHelper.get(request.NewSetupActiveReport);
            _messageWriter.output(_request);

            com.daltenor.mes.domain.OIBEvents eventHandler = null;
            try
            {
                eventHandler = GetEventHandler("NewSetupActiveChannel");
                eventHandler.NewSetupActive(_request);
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "failed to push NewSetupActive to java receiver", e);
            }
            finally
            {
                // for an InChannel we need an eventHandler for every incoming call-> shutdown is needed, otherwise we run into resource leakage!
                if (eventHandler != null)
                {
                    eventHandler.shutdown();
                }
            }
            return new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.NewSetupActiveResponse();
        }

        public www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.PackagingQuantityChangedResponse
            PackagingQuantityChanged(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.PackagingQuantityChangedReportRequest request)
        {
            // Quantity changes of a packaging unit are relayed like the other setup-center reports
            // and always answered with an empty response.
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "received PackagingQuantityChanged");

            PackagingQuantityChangedReport _request = PackagingQuantityChangedReportHelper.get(request.PackagingQuantityChangedReport);
            _messageWriter.output(_request);

            com.daltenor.mes.domain.OIBEvents eventHandler = null;
            try
            {
                // If the receiver call throws, the error is logged and the empty
                // PackagingQuantityChangedResponse is still returned below.
                eventHandler = GetEventHandler("PackagingQuantityChangedChannel");
                eventHandler.PackagingQuantityChanged(_request);
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "failed to push PackagingQuantityChanged to java receiver", e);
            }
            finally
            {
                // for an InChannel we need an eventHandler for every incoming call-> shutdown is needed, otherwise we run into resource leakage!
                if (eventHandler != null)
                {
                    eventHandler.shutdown();
                }
            }
            return new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.PackagingQuantityChangedResponse();
        }

        public www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.SetupChangedResponse
            SetupChanged(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.SetupChangedReportRequest request)
        {
            // Setup changes are relayed on SetupChangedChannel; recording happens before
            // forwarding.
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "received SetupChanged");

                SetupChangedReport _request = SetupChangedReportHelper.get(request.SetupChangedReport);
            _messageWriter.output(_request);

            com.daltenor.mes.domain.OIBEvents eventHandler = null;
            try
            {
                // The proxy obtained here is released in finally even when SetupChanged throws.
                eventHandler = GetEventHandler("SetupChangedChannel");
                eventHandler.SetupChanged(_request);
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "failed to push SetupChanged to java receiver", e);
            }
            finally
            {
                // for an InChannel we need an eventHandler for every incoming call-> shutdown is needed, otherwise we run into resource leakage!
                if (eventHandler != null)
                {
                    eventHandler.shutdown();
                }
            }
            return new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.SetupChangedResponse();
        }

        public www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.MaterialReorderedResponse
            MaterialReordered(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.MaterialReorderReportRequest request)
        {
            // The request contract is MaterialReorderReportRequest while the method, log text and
            // channel use MaterialReordered; the helper reads request.MaterialReorderReport.
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "received MaterialReordered");

            MaterialReorderReport _request = MaterialReorderReportHelper.get(request.MaterialReorderReport);
            _messageWriter.output(_request);

            com.daltenor.mes.domain.OIBEvents eventHandler = null;
            try
            {
                // Forwarding failures are swallowed, so the response below does not reflect
                // whether the reorder reached the receiver.
                eventHandler = GetEventHandler("MaterialReorderedChannel");
                eventHandler.MaterialReordered(_request);
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "failed to push MaterialReordered to java receiver", e);
            }
            finally
            {
                // for an InChannel we need an eventHandler for every incoming call-> shutdown is needed, otherwise we run into resource leakage!
                if (eventHandler != null)
                {
                    eventHandler.shutdown();
                }
            }
            return new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.MaterialReorderedResponse();
        }

        public www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.PackagingUnitConsumedResponse
            PackagingUnitConsumed(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.PackagingUnitConsumedReportRequest request)
        {
            // Consumption of a packaging unit is relayed on its own channel with the usual
            // record-then-forward order.
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "received PackagingUnitConsumed");

            PackagingUnitConsumedReport _request = PackagingUnitConsumedReportHelper.get(request.PackagingUnitConsumedReport);
            _messageWriter.output(_request);

            com.daltenor.mes.domain.OIBEvents eventHandler = null;
            try
            {
                // Opening the channel inside try means an unavailable connection only costs an
                // error log entry.
                eventHandler = GetEventHandler("PackagingUnitConsumedChannel");
                eventHandler.PackagingUnitConsumed(_request);
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "failed to push PackagingUnitConsumed to java receiver", e);
            }
            finally
            {
                // for an InChannel we need an eventHandler for every incoming call-> shutdown is needed, otherwise we run into resource leakage!
                if (eventHandler != null)
                {
                    eventHandler.shutdown();
                }
            }
            return new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.PackagingUnitConsumedResponse();
        }

        public www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.MaterialMovedResponse
            MaterialMoved(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.MaterialMovedReportRequest request)
        {
            // Material moves are relayed like the other setup-center reports.
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "received MaterialMoved");

            MaterialMovedReport _request = MaterialMovedReportHelper.get(request.MaterialMovedReport);
            _messageWriter.output(_request);

            com.daltenor.mes.domain.OIBEvents eventHandler = null;
            try
            {
                // A fresh proxy per move; it is shut down in finally whatever the outcome.
                eventHandler = GetEventHandler("MaterialMovedChannel");
                eventHandler.MaterialMoved(_request);
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "failed to push MaterialMoved to java receiver", e);
            }
            finally
            {
                // for an InChannel we need an eventHandler for every incoming call-> shutdown is needed, otherwise we run into resource leakage!
                if (eventHandler != null)
                {
                    eventHandler.shutdown();
                }
            }
            return new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.MaterialMovedResponse();
        }

        public www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.TablePlacedResponse
            TablePlaced(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.TablePlacedReportRequest request)
        {
            // Table placement is relayed on TablePlacedChannel, answered with an empty
            // TablePlacedResponse.
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "received TablePlaced");

            TablePlacedReport _request = TablePlacedReportHelper.get(request.TablePlacedReport);
            _messageWriter.output(_request);

            com.daltenor.mes.domain.OIBEvents eventHandler = null;
            try
            {
                // Errors from opening or pushing are logged under the TablePlaced message and not
                // rethrown.
                eventHandler = GetEventHandler("TablePlacedChannel");
                eventHandler.TablePlaced(_request);
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "failed to push TablePlaced to java receiver", e);
            }
            finally
            {
                // for an InChannel we need an eventHandler for every incoming call-> shutdown is needed, otherwise we run into resource leakage!
                if (eventHandler != null)
                {
                    eventHandler.shutdown();
                }
            }
            return new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.TablePlacedResponse();
        }

        public www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.TableRemovedResponse
            TableRemoved(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.TableRemovedReportRequest request)
        {
            // Table removal mirrors TablePlaced with its own report type and channel.
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "received TableRemoved");

            TableRemovedReport _request = TableRemovedReportHelper.get(request.TableRemovedReport);
            _messageWriter.output(_request);

            com.daltenor.mes.domain.OIBEvents eventHandler = null;
            try
            {
                // The catch below covers both the channel lookup and the push.
                eventHandler = GetEventHandler("TableRemovedChannel");
                eventHandler.TableRemoved(_request);
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "failed to push TableRemoved to java receiver", e);
            }
            finally
            {
                // for an InChannel we need an eventHandler for every incoming call-> shutdown is needed, otherwise we run into resource leakage!
                if (eventHandler != null)
                {
                    eventHandler.shutdown();
                }
            }
            return new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.TableRemovedResponse();
        }

        public www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.PackagingUnitCreatedResponse
            PackagingUnitCreated(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.PackagingUnitCreatedReportRequest request)
        {
            // Creation of a packaging unit is relayed on PackagingUnitCreatedChannel.
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "received PackagingUnitCreated");

            PackagingUnitCreatedReport _request = PackagingUnitCreatedReportHelper.get(request.PackagingUnitCreatedReport);
            _messageWriter.output(_request);

            com.daltenor.mes.domain.OIBEvents eventHandler = null;
            try
            {
                // Each create event opens and releases its own proxy; nothing is cached between
                // calls.
                eventHandler = GetEventHandler("PackagingUnitCreatedChannel");
                eventHandler.PackagingUnitCreated(_request);
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "failed to push PackagingUnitCreated to java receiver", e);
            }
            finally
            {
                // for an InChannel we need an eventHandler for every incoming call-> shutdown is needed, otherwise we run into resource leakage!
                if (eventHandler != null)
                {
                    eventHandler.shutdown();
                }
            }
            return new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.PackagingUnitCreatedResponse();
        }

        public www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.PackagingUnitUpdatedResponse
            PackagingUnitUpdated(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.PackagingUnitUpdatedReportRequest request)
        {
            // Updates of a packaging unit use their own channel, distinct from create and delete.
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "received PackagingUnitUpdated");

            PackagingUnitUpdatedReport _request = PackagingUnitUpdatedReportHelper.get(request.PackagingUnitUpdatedReport);
            _messageWriter.output(_request);

            com.daltenor.mes.domain.OIBEvents eventHandler = null;
            try
            {
                // The converted report, not the raw contract object, is pushed to the receiver.
                eventHandler = GetEventHandler("PackagingUnitUpdatedChannel");
                eventHandler.PackagingUnitUpdated(_request);
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "failed to push PackagingUnitUpdated to java receiver", e);
            }
            finally
            {
                // for an InChannel we need an eventHandler for every incoming call-> shutdown is needed, otherwise we run into resource leakage!
                if (eventHandler != null)
                {
                    eventHandler.shutdown();
                }
            }
            return new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.PackagingUnitUpdatedResponse();
        }

        public www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.PackagingUnitDeletedResponse
            PackagingUnitDeleted(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.PackagingUnitDeletedReportRequest request)
        {
            // Deletion of a packaging unit is relayed the same way and answered with an empty
            // response.
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "received PackagingUnitDeleted");

            PackagingUnitDeletedReport _request = PackagingUnitDeletedReportHelper.get(request.PackagingUnitDeletedReport);
            _messageWriter.output(_request);

            com.daltenor.mes.domain.OIBEvents eventHandler = null;
            try
            {
                // Opened inside try so a missing connection is logged instead of failing the OIB
                // call.
                eventHandler = GetEventHandler("PackagingUnitDeletedChannel");
                eventHandler.PackagingUnitDeleted(_request);
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "failed to push PackagingUnitDeleted to java receiver", e);
            }
            finally
            {
                // for an InChannel we need an eventHandler for every incoming call-> shutdown is needed, otherwise we run into resource leakage!
                if (eventHandler != null)
                {
                    eventHandler.shutdown();
                }
            }
            return new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.PackagingUnitDeletedResponse();
        }

        public www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.LockStateChangedResponse
            LockStateChanged(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.LockStateChangedReportRequest request)
        {
            // Lock state changes are converted, recorded and pushed on LockStateChangedChannel.
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "received LockStateChanged");

            LockStateChangedReport _request = LockStateChangedReportHelper.get(request.LockStateChangedReport);
            _messageWriter.output(_request);

            com.daltenor.mes.domain.OIBEvents eventHandler = null;
            try
            {
                // A failure here is logged and the empty LockStateChangedResponse is still
                // returned.
                eventHandler = GetEventHandler("LockStateChangedChannel");
                eventHandler.LockStateChanged(_request);
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "failed to push LockStateChanged to java receiver", e);
            }
            finally
            {
                // for an InChannel we need an eventHandler for every incoming call-> shutdown is needed, otherwise we run into resource leakage!
                if (eventHandler != null)
                {
                    eventHandler.shutdown();
                }
            }
            return new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.LockStateChangedResponse();
        }

        public www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.SpliceChainSplitResponse
            SpliceChainSplit(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.SpliceChainSplitReportRequest request)
        {
            // Splice chain splits are relayed like the other setup-center reports.
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "received SpliceChainSplit");

            SpliceChainSplitReport _request = SpliceChainSplitReportHelper.get(request.SpliceChainSplitReport);
            _messageWriter.output(_request);

            com.daltenor.mes.domain.OIBEvents eventHandler = null;
            try
            {
                // Last setup-center channel; its proxy is released in finally like the others.
                eventHandler = GetEventHandler("SpliceChainSplitChannel");
                eventHandler.SpliceChainSplit(_request);
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "failed to push SpliceChainSplit to java receiver", e);
            }
            finally
            {
                // for an InChannel we need an eventHandler for every incoming call-> shutdown is needed, otherwise we run into resource leakage!
                if (eventHandler != null)
                {
                    eventHandler.shutdown();
                }
            }
            return new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.SpliceChainSplitResponse();
        }

        #endregion


        ///
        /// TraceabilityOibService
        ///

        #region Traceability

        public bool Ping()
        {
            // Answers true without touching the adapter, so a successful Ping shows only that this
            // service is reachable, not that the receiver channel is.
            return true;
        }

        public String BoardCheckIn(www.siplace.com.OIB._2009._03.Traceability.Contracts.Data.CheckInData checkInData)
        {
            // Unlike the setup-center reports, the raw contract object is recorded before
            // conversion, and the conversion itself runs inside try.
            LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "CheckInData received");
            _messageWriter.output(checkInData);

            com.daltenor.mes.domain.OIBEvents eventHandler = null;
            try
            {
                eventHandler = GetEventHandler("BoardCheckInChannel");

                // Because this conversion is inside try, a conversion failure also yields the
                // rejection code instead of an exception to the caller.
                CheckInData _checkInData = CheckInDataHelper.get(checkInData);
                string result = eventHandler.BoardCheckIn(_checkInData);
                LogHandler.log("dalteNor-OIB", TraceEventType.Information, "External result for BoardCheckIn: " + result);
                // The receiver's answer is returned unchanged; finally still shuts the proxy down
                // after this value is fixed.
                return result;
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "failed to send CheckInData to java receiver", e);
                // Any failure in opening, converting or forwarding maps to this rejection code, so
                // the caller always receives a string.
                return "RC_TRCDATA_REJECTED";
            }
            finally
            {
                // for an InChannel we need an eventHandler for every incoming call-> shutdown is needed, otherwise we run into resource leakage!
                if (eventHandler != null)
                {
                    eventHandler.shutdown();
                }
            }
        }

        public String NewTraceabilityData(www.siplace.com.OIB._2009._03.Traceability.Contracts.Data.TraceabilityData trcData)
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "TraceabilityData received");
            _messageWriter.output(trcData);

            com.daltenor.mes.domain.OIBEvents eventHandler = null;
            // Pre-set to the rejection code and overwritten only when the receiver answers.
            String result = "RC_TRCDATA_REJECTED";
            try
            {
                eventHandler = GetEventHandler("NewTraceabilityDataChannel");

                TraceabilityData _trcData = TraceabilityDataHelper.get(trcData);
                result = eventHandler.NewTraceabilityData(_trcData);
                // Logged at Verbose level, unlike BoardCheckIn, which logs its result at
                // Information.
                LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "External result for TraceabilityData: " + result);

            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "failed to send NewTraceabilityData to java receiver", e);
                // Returns the rejection code directly; finally runs before the method actually
                // returns.
                return "RC_TRCDATA_REJECTED";
            }
            finally
            {
                // for an InChannel we need an eventHandler for every incoming call-> shutdown is needed, otherwise we run into resource leakage!
                if (eventHandler != null)
                {
                    eventHandler.shutdown();
                }
            }
            return result;
        }

        #endregion

        #region ISiplaceSetupCenterExternalControl Members

        /// <summary>
        /// Asks the receiver for the control status of each packaging unit location and returns one
        /// result per location. Success returns the converted receiver answer from inside try; on
        /// any failure a failure result is built from the locations and converted in the trailing
        /// block, so the caller gets an answer either way.
        /// </summary>
        public www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.ExternalControlResult[]
            GetPackagingUnitControlStatus(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnitLocation[] packagingUnitLocations)
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "ExternalControl GetPackagingUnitControlStatus called");
            // Conversion and recording of the locations sit outside try, so a failure here
            // propagates to the caller with no fallback.
            PackagingUnitLocation[] report = PackagingUnitLocationHelper.get(packagingUnitLocations);
            _messageWriter.output(report);

            // Holds either the receiver's answer or the synthetic failure result; both leave
            // through the same ExternalControlResultHelper conversion and are recorded.
            ExternalControlResult[] _result = null;
            com.daltenor.mes.domain.OIBEvents eventHandler = null;
            try
            {
                eventHandler = GetEventHandler("GetPackagingUnitControlStatusChannel");
                _result = eventHandler.GetPackagingUnitControlStatus(report);
                // Converting inside try means a conversion error also falls back to the failure
                // result.
                www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.ExternalControlResult[] result = ExternalControlResultHelper.get(_result);
                _messageWriter.output(result);
                return result;
            }
            catch (Exception e)
            {
                // Built from the converted locations, so it has exactly one entry per requested
                // location. This failure is logged at Information level, unlike the event relays.
                _result = getFailureResult(report);
                LogHandler.log("dalteNor-OIB", TraceEventType.Information, "failed to process GetPackagingUnitControlStatus", e);
            }
            finally
            {
                // for an InChannel we need an eventHandler for every incoming call-> shutdown is needed, otherwise we run into resource leakage!
                if (eventHandler != null)
                {
                    eventHandler.shutdown();
                }
            }
            {
                // Runs only after the catch, because the try either returns or throws; finally has
                // already shut the proxy down.
                www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.ExternalControlResult[] result = ExternalControlResultHelper.get(_result);
                _messageWriter.output(result);
                return result;
            }
        }

        public www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.ExternalControlResult[]
            GetNewPackagingUnitData(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnitLocation[] packagingUnitLocations)
        {
            // Same request, fallback and conversion structure as GetPackagingUnitControlStatus,
            // using GetNewPackagingUnitDataChannel and the receiver's GetNewPackagingUnitData
            // call.
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "ExternalControl GetNewPackagingUnitData called");
            PackagingUnitLocation[] report = PackagingUnitLocationHelper.get(packagingUnitLocations);
            _messageWriter.output(report);

            ExternalControlResult[] _result = null;
            com.daltenor.mes.domain.OIBEvents eventHandler = null;
            try
            {
                eventHandler = GetEventHandler("GetNewPackagingUnitDataChannel");
                // A receiver exception leads to the same per-location failure result as the status
                // query.
                _result = eventHandler.GetNewPackagingUnitData(report);
                www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.ExternalControlResult[] result = ExternalControlResultHelper.get(_result);
                _messageWriter.output(result);
                return result;
            }
            catch (Exception e)
            {
                _result = getFailureResult(report);
                LogHandler.log("dalteNor-OIB", TraceEventType.Information, "failed to process GetNewPackagingUnitData", e);
            }
            finally
            {
                // for an InChannel we need an eventHandler for every incoming call-> shutdown is needed, otherwise we run into resource leakage!
                if (eventHandler != null)
                {
                    eventHandler.shutdown();
                }
            }
            {
                // Reached only from the catch path and returns the converted failure result.
                www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.ExternalControlResult[] result = ExternalControlResultHelper.get(_result);
                _messageWriter.output(result);
                return result;
            }
        }

        /// <summary>
        /// Builds one failed ExternalControlResult per location, in request order, each with the
        /// location's packaging unit, a single unavailability message and resultState 2. For
        /// example, three locations give a three-element array whose entries all have resultState
        /// 2; an empty array gives an empty result.
        /// </summary>
        private ExternalControlResult[] getFailureResult(PackagingUnitLocation[] report)
        {
            ExternalControlResult[] result = new ExternalControlResult[report.Length];
            for (int i = 0; i < report.Length; i++)
            {
                result[i] = new ExternalControlResult();

                // The messages array is sized 1 and its single element is created before the text
                // is set.
                result[i].messages = new ExternalControlResultMessage[1];
                result[i].messages[0] = new ExternalControlResultMessage();
                result[i].messages[0].message = "dalteNor.MES.Suite DataInterface is not available!";

                // Taken from the request entry at the same index so the caller can match each
                // failure to the unit it asked about.
                result[i].packagingUnit = report[i].packagingUnit;
                result[i].resultState = 2;  // failed
            }
            return result;
        }

        #endregion


        ///
        /// Monitoring events
        /// 

        #region IMonitoringReceiver

        public void BoardProcessedEventReceived(com.daltenor.oib.monitoring.data.BoardProcessedData args)
        {
            // Monitoring data is already the com.daltenor.oib type, so it is recorded and
            // forwarded as received with no helper conversion.
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "received monitoring event BoardProcessedData");
            _messageWriter.output(args);

            com.daltenor.mes.domain.OIBEvents eventHandler = null;
            try
            {
                eventHandler = GetEventHandler("BoardProcessedChannel");
                eventHandler.BoardProcessedEventReceived(args);
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "failed to push BoardProcessedData to java receiver", e);
            }
            finally
            {
                // for an InChannel we need an eventHandler for every incoming call-> shutdown is needed, otherwise we run into resource leakage!
                if (eventHandler != null)
                {
                    eventHandler.shutdown();
                }
            }
        }

        public void StationEventReceived(com.daltenor.oib.monitoring.data.StationEventComposite args)
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "received monitoring event StationEvent");
            // Recorded before the empty check, so station events without transitions still reach
            // the writer even though they are not forwarded.
            _messageWriter.output(args);

            com.daltenor.mes.domain.OIBEvents eventHandler = null;
            try
            {
                // Returning inside try still runs finally, which finds eventHandler null and skips
                // shutdown because no channel was opened.
                if (args.stateTransitions == null || args.stateTransitions.Length == 0)
                {
                    LogHandler.log("dalteNor-OIB", TraceEventType.Information, "do not push StationEvent to java because it doesn't contain any stateTransitions!");
                    return;
                }

                eventHandler = GetEventHandler("StationEventChannel");
                eventHandler.StationEventReceived(args);
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "failed to push StationEvent to java receiver", e);
            }
            finally
            {
                // for an InChannel we need an eventHandler for every incoming call-> shutdown is needed, otherwise we run into resource leakage!
                if (eventHandler != null)
                {
                    eventHandler.shutdown();
                }
            }
        }

        /// <summary>
        /// Accepted and logged at Verbose level only; this handler and the next four neither record
        /// nor forward their argument.
        /// </summary>
        public void RecipeChangeEventReceived(com.daltenor.oib.monitoring.data.RecipeChange args)
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "received unused monitoring event RecipeChange");
        }

        public void RecipeActivationChangeEvent(com.daltenor.oib.monitoring.data.RecipeCollection args)
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "received unused monitoring event RecipeActivation");
        }

        public void ConfigurationChangedEvent(com.daltenor.oib.monitoring.data.Configuration args)
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "received unused monitoring event RecipeActivation");
        }

        public void PassmodeEvent(com.daltenor.oib.monitoring.data.PassmodeCollection args)
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "received unused monitoring event Passmode");
        }

        public void PickupObservationEvent(com.daltenor.oib.monitoring.data.PickupObservationData args)
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "received unused monitoring event PickupObservation");
        }

        #endregion

        #region LineControl

        /// <summary>
        /// Set from outside; when null, DownloadEvent forwards downloads for every line.
        /// </summary>
        public String LineName
        {
            get { return _lineName; }
            set { _lineName = value; }
        }

        public void DownloadEvent(DownloadData downloadData)
        {
            // String.Equals is an ordinal, case-sensitive match: with LineName "L1" a download for
            // "L1" is forwarded, while "l1" or "L2" is logged and dropped.
            if (LineName != null && !downloadData.lineName.Equals(LineName))
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Information, "skip DownloadEvent for not configured line '" + downloadData.lineName + "'");
                return;
            }

            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "receiving DownloadEvent, calling java now");
            // Recorded only after the line filter, so skipped downloads never reach the writer.
            _messageWriter.output(downloadData);
            com.daltenor.mes.domain.OIBEvents eventHandler = null;
            try
            {
                eventHandler = GetEventHandler("DownloadEventChannel");
                eventHandler.DownloadEvent(downloadData);
                LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "DownloadEvent pushed to java completed");
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "pushing DownloadEvent to java failed", e);
            }
            finally
            {
                // for an InChannel we need an eventHandler for every incoming call-> shutdown is needed, otherwise we run into resource leakage!
                if (eventHandler != null)
                {
                    eventHandler.shutdown();
                }
            }
        }

        /// <summary>
        /// Connection state changes carry no payload, so nothing is written to the message writer;
        /// only the notification is relayed on DisconnectChannel.
        /// </summary>
        public void onServiceDisconnect()
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "push onServiceDisconnect");
            com.daltenor.mes.domain.OIBEvents eventHandler = null;
            try
            {
                eventHandler = GetEventHandler("DisconnectChannel");
                eventHandler.onServiceDisconnect();
                LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "onServiceDisconnect pushed to java completed");
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "pushing onServiceDisconnect to java failed", e);
            }
            finally
            {
                // for an InChannel we need an eventHandler for every incoming call-> shutdown is needed, otherwise we run into resource leakage!
                if (eventHandler != null)
                {
                    eventHandler.shutdown();
                }
            }
        }

        public void onServiceReconnect()
        {
            // Counterpart of onServiceDisconnect on ReconnectChannel, with the same error
            // handling.
            LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "push onServiceReconnect");
            com.daltenor.mes.domain.OIBEvents eventHandler = null;
            try
            {
                eventHandler = GetEventHandler("ReconnectChannel");
                eventHandler.onServiceReconnect();
                LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "onServiceReconnect pushed to java completed");
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "pushing onServiceReconnect to java failed", e);
            }
            finally
            {
                // for an InChannel we need an eventHandler for every incoming call-> shutdown is needed, otherwise we run into resource leakage!
                if (eventHandler != null)
                {
                    eventHandler.shutdown();
                }
            }
        }

        public void MessageQueueRestartet(String queueEndpoint)
        {
            // Passes the restarted queue's endpoint string to the receiver unchanged; nothing is
            // recorded.
            LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "push MessageQueueRestartet");
            com.daltenor.mes.domain.OIBEvents eventHandler = null;
            try
            {
                eventHandler = GetEventHandler("MessageQueueRestartetChannel");
                eventHandler.MessageQueueRestartet(queueEndpoint);
                LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "MessageQueueRestartet push to java completed");
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "pushing MessageQueueRestartet to java failed", e);
            }
            finally
            {
                // for an InChannel we need an eventHandler for every incoming call-> shutdown is needed, otherwise we run into resource leakage!
                if (eventHandler != null)
                {
                    eventHandler.shutdown();
                }
            }
        }

        public void RegisterAdapter(int port, String ipAddress, String canonicalHostName, String hostName)
        {
            // Relays the adapter's port, IP address and host names to the receiver without
            // recording them.
            LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "push RegisterAdapter");
            com.daltenor.mes.domain.OIBEvents eventHandler = null;
            try
            {
                eventHandler = GetEventHandler("RegisterChannel");
                eventHandler.RegisterAdapter(port, ipAddress, canonicalHostName, hostName);
                LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "RegisterAdapter push to java completed");
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "pushing RegisterAdapter to java failed", e);
            }
            finally
            {
                // Release goes through the adapter control instead of shutdown on the proxy, and
                // this call is made even when eventHandler is still null because GetEventHandler
                // failed.
                _adapterControl.closeHandler(eventHandler);
            }
        }

        #endregion

        #region IAdapterNotify

        /// <summary>
        /// These IAdapterNotify callbacks only log; this class's shutdown logs and closes no
        /// channel proxies, which each method releases for itself.
        /// </summary>
        public void SendQueueInfo(QueueInfo queueInfo)
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "sendQueueInfo");
        }

        public void shutdown()
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "shutting down ");
        }

        public void setChannelName(String channelName)
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "setting channel name to '" + channelName + "'");
        }

        public void startup()
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "start up channel");
        }

        /// <summary>
        /// The only IAdapterNotify call that reaches the receiver; the key/value pairs pass through
        /// without being recorded.
        /// </summary>
        public void setVersionInfo(KeyValue[] keyValueArray)
        {
            com.daltenor.mes.domain.OIBEvents eventHandler = null;
            try
            {
                eventHandler = GetEventHandler("setVersionInfoChannel");
                eventHandler.setVersionInfo(keyValueArray);
                LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "setVersionInfo pushed to java completed");
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "pushing setVersionInfo to java failed", e);
            }
            finally
            {
                // for an InChannel we need an eventHandler for every incoming call-> shutdown is needed, otherwise we run into resource leakage!
                if (eventHandler != null)
                {
                    eventHandler.shutdown();
                }
            }
        }

        #endregion

        #region ILineChangeoverManager

        public void LineChangeoverEvent(LineChangeoverEventArgs _request)
        {
            // The changeover arguments are passed through unconverted, recorded first and then
            // pushed on LineChangeoverEventChannel.
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "receiving LineChangeoverEventArgs, calling java now");
        
            _messageWriter.output(_request);

            com.daltenor.mes.domain.OIBEvents eventHandler = null;
            try
            {
                eventHandler = GetEventHandler("LineChangeoverEventChannel");
                eventHandler.LineChangeoverEvent(_request);
                LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "LineChangeoverEvent pushed to java completed");
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "pushing LineChangeoverEvent to java failed", e);
            }
            finally
            {
                // for an InChannel we need an eventHandler for every incoming call-> shutdown is needed, otherwise we run into resource leakage!
                if (eventHandler != null)
                {
                    eventHandler.shutdown();
                }
            }
        }

        #endregion

        #region boardGatekeeper

        /// <summary>
        /// Asks the receiver whether a board may be processed and returns its BoardRequestResult.
        /// Success returns from inside try. If no channel could be opened, finally replaces the
        /// answer with the request's own boardRequestResult marked Rejected with each sub-panel set
        /// not to place, and that object is returned at the end.
        /// </summary>
        public BoardRequestResult
        VirtualInkspotBoardRequest(VirtualInkspotBoardRequest virtInkspotBoardRequest)
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "BoardGateKeeper VirtualInkspotBoardRequestLocal called");
            // Stays null until the receiver answers; the fallback in finally reassigns it.
            BoardRequestResult _result = null;
            com.daltenor.mes.domain.OIBEvents eventHandler = null;
            try
            {
                // Recorded inside try, so a writer failure is caught and, since no channel is open
                // yet, leads to the rejection fallback.
                _messageWriter.output(virtInkspotBoardRequest);
               
                eventHandler = GetEventHandler("VirtualInkspotBoardRequestResultChannel");
                // A missing or empty machine name in the request position is replaced with
                // BoardGateKeeperHelper.machineName before forwarding; this changes the caller's
                // request object in place.
                if (virtInkspotBoardRequest.boardRequestData.position.machineName == null ||
                    virtInkspotBoardRequest.boardRequestData.position.machineName.Length == 0)
                {
                    virtInkspotBoardRequest.boardRequestData.position.machineName = BoardGateKeeperHelper.machineName;
                }
                _result = eventHandler.VirtualInkspotBoardRequest(virtInkspotBoardRequest);
                _messageWriter.output(_result);
                // finally still runs after this return; with a non-null handler it only shuts the
                // proxy down, so the receiver's result is what the caller gets.
                return _result;
            }
            catch (Exception e)
            {
                // Logged at Information level; the outcome is decided in finally by whether a
                // proxy was opened.
                LogHandler.log("dalteNor-OIB", TraceEventType.Information, "failed to process BoardRequestResult", e);
            }
            finally
            {
                // for an InChannel we need an eventHandler for every incoming call-> shutdown is needed, otherwise we run into resource leakage!
                if (eventHandler != null)
                {
                    eventHandler.shutdown();
                }
                else 
                {
                    // fail fast and save, when no connection to siemens datainterface exists
                    _result = virtInkspotBoardRequest.boardRequestResult;
                    // The fallback edits and returns the result object that arrived with the
                    // request rather than building a new one.
                    _result.reason = "Rejected because DataInterface was not available";
                    _result.requestResult = "Rejected";
                    // Null or empty sub-panel arrays are left as they are; otherwise every
                    // sub-panel, for example all four of a four-panel board, gets place set to
                    // false and the same reason.
                    if(_result.subPanelStates != null && _result.subPanelStates.Length>0){
                        for (int i=0; i<_result.subPanelStates.Length; i++) {
                            _result.subPanelStates[i].place = false;
                            _result.subPanelStates[i].reason = "Do not place because DataInterface was not available";
                        }
                    }
                }
            }
            // Reached only when try did not return, that is after an exception; holds the
            // rejection fallback when no channel was opened.
            return _result;
        }

        #endregion 

    }
}
