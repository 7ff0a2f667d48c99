/*
 * Adapts calls made through the OIBService interface onto four back-end accessors (setup center,
 * line control, the SiplacePro object and the display service) and onto an IAdapterControl for
 * receivers, gate keeper and host settings. Most methods convert their arguments with a matching
 * Helper.get, call the accessor held in a settable property, and convert the result back. Several
 * methods then pass the result to Evaluate, which writes it through the MessageWriter. Nearly
 * every call catches its exceptions, logs them under one category and returns null, false or an
 * empty string instead. The accessor properties and the configured line and machine paths are
 * assigned from outside after construction, and outside Dispose they are read without a null
 * check.
 */
#region Namespace Zuordnungen

using com.daltenor.mes.domain;
using System;
using Asm.As.Oib.SiplacePro.LineControl.Contracts;
using www.siplace.com.OIB._2008._05.SetupCenter.Contracts;
using Asm.As.Oib;
using Asm.As.Oib.Client;
using Asm.As.Oib.SiplacePro.Proxy.Architecture.Objects;
using Asm.As.Oib.SiplacePro.Proxy.Types;
using Asm.As.Oib.SiplacePro.Proxy.Business.Objects;
using Asm.As.Oib.DisplayService.Contracts.Messages;
using Asm.As.Oib.DisplayService.Contracts.Data;
using Asm.As.Oib.DisplayService.Proxy.Architecture.Objects;
using Asm.As.Oib.DisplayService.Contracts;

using com.daltenor.oib;
using com.daltenor.oib.displayservice.data;
using com.daltenor.oib.displayservice.service;

using com.daltenor.oib.setupcenter.data;
using com.daltenor.oib.setupcenter.service;

using com.daltenor.oib.siplacepro.data;
using com.daltenor.oib.siplacepro.service;

using com.daltenor.oib.linecontrol.service;

using com.daltenor.oib.traceability.service;
using com.daltenor.oib.traceability.data;
using Daltenor.Oib;
using Asm.As.Oib.SiplacePro.Proxy.Architecture.BaseClasses;
using System.Diagnostics;
using System.Threading;

using Asm.As.Oib.SetupCenter.Proxy.Data.Type.Interface;
using Asm.As.Oib.SetupCenter.Proxy.Data.Type.Class;
using Asm.As.Oib.SetupCenter.Proxy.Data.Type.Enum;
using Asm.As.Oib.SetupCenter.Contracts.Data.Types;
using com.daltenor.oib.linecontrol.data;
using ProductionSchedule = Asm.As.Oib.SiplacePro.Proxy.Business.Objects.ProductionSchedule;
using ProductionScheduleElement = Asm.As.Oib.SiplacePro.Proxy.Business.Objects.ProductionScheduleElement;
using PackagingUnit = com.daltenor.oib.setupcenter.data.PackagingUnit;
using PackagingUnitHelper = com.daltenor.oib.setupcenter.data.PackagingUnitHelper;

#endregion

namespace com.daltenor.mes.proxy.business
{
    #region OIB Service Layer
    /// <summary>
    /// OIB interface to the proxy method.
    /// Implementation of all SpiProxy, setupCenter and setupMechanics calls
    /// </summary>
    public class OIBServiceImpl : OIBService,
        ISiplaceSetupCenter, IAdapterControl, ILineControl, ISiplacePro, IDisplayService, IDisposable
    {
        #region Members

        /// <summary>
        /// Category passed to every LogHandler.log call in this class, so all its entries can be
        /// filtered together.
        /// </summary>
        private const string LogCategory = "dalteNor-OIB";

        /// <summary>
        /// Target of the receiver, gate keeper, ping and host-setting calls. It is set by the
        /// constructor and can be replaced through SetAdapterControl. Only the setup center notify
        /// receiver methods check it for null; the other forwarding methods call it directly.
        /// </summary>
        private IAdapterControl _adapterControl;

        /// <summary>
        /// Sink used by Evaluate. It is fixed at construction, and while it is null no results are
        /// written out.
        /// </summary>
        private readonly MessageWriter _messageWriter;

        /// <summary>
        /// Source for getCurrentLineProductionData. While it is null, that method returns null.
        /// </summary>
        private ChangeoverReceiver _changeoverReceiver;
        public ChangeoverReceiver ChangeoverReceiver
        {
            get { return _changeoverReceiver; }
            set { _changeoverReceiver = value; }
        }

        #endregion Members
        #region Properties
        /// <summary>
        /// Accessor behind every ISiplaceSetupCenter method. It must be assigned before those
        /// calls; otherwise the null access ends up in their catch blocks, or in Delete reaches the
        /// caller.
        /// </summary>
        private OibSetupCenterAccess _setupCenterAccess;
        public OibSetupCenterAccess OibSetupCenterAccess
        {
            get{ return _setupCenterAccess; }
            set{ _setupCenterAccess = value; }
        }
        /// <summary>
        /// Line control accessor. Every ILineControl call goes to its LineControlSession, and
        /// startPlacementRecipe also uses that session to find the active schedule and to start the
        /// download.
        /// </summary>
        private OibLineControlAccess _lineControlAccess;
        public OibLineControlAccess OibLineControlAccess
        {
            get{ return _lineControlAccess; }
            set{ _lineControlAccess = value; }
        }
        /// <summary>
        /// Object whose oibSpiAccess.Session lets startPlacementRecipe look up line and schedule
        /// objects. It also serves completeCheckinData and getPlacementForBoard.
        /// </summary>
        private SiplacePro _siplacePro;
        public SiplacePro SiplacePro
        {
            get { return _siplacePro; }
            set { _siplacePro = value; }
        }

        /// <summary>
        /// Accessor whose DisplayServiceSession carries all three SendMessage variants.
        /// </summary>
        private OibDisplayServiceAccess _displayServiceAccess;
        public OibDisplayServiceAccess DisplayServiceAccess
        {
            get { return _displayServiceAccess; }
            set { _displayServiceAccess = value; }
        }

        /// <summary>
        /// Fallback line path. startPlacementRecipe checks that this line exists and, for an empty
        /// or "*" schedule, asks for its active schedule; the SendMessageByLinePath methods use it
        /// in place of "*".
        /// </summary>
        private string _configuredLineFullPath;
        /// <summary>
        /// remember the configured full path of of the line
        /// </summary>
        public string configuredLineFullPath
        {
            get { return _configuredLineFullPath; }
            set { _configuredLineFullPath = value; }
        }
        
        /// <summary>
        /// Used by SendMessageByStationPath when the caller passes "*" as the station path.
        /// </summary>
        private string _firstMachineInLine;
        /// <summary>
        /// remember the configured full path of the first machine in line
        /// </summary>
        public string firstMachineInLine
        {
            get { return _firstMachineInLine; }
            set { _firstMachineInLine = value; }
        }

        /// <summary>
        /// Used by SendMessageByStationPath when the caller passes "#" as the station path.
        /// </summary>
        private string _lastMachineInLine;
        /// <summary>
        /// remember the configured full path of the last machine in line
        /// </summary>
        public string lastMachineInLine
        {
            get { return _lastMachineInLine; }
            set { _lastMachineInLine = value; }
        }

        #endregion
        #region Constructors
        /// <summary>
        /// Stores only the adapter control and the message writer; the accessors, the changeover
        /// receiver and the line and machine paths stay null until assigned through their
        /// properties.
        /// </summary>
        public OIBServiceImpl(IAdapterControl adapterControl,
                              MessageWriter messageWriter)
        {
            this._adapterControl = adapterControl;
            this._messageWriter = messageWriter;
        }
        #endregion Constructors
        #region Methods
        #region From IAdapterControl

        /// <summary>
        /// Empty body; unlike the other adapter calls, this one is not forwarded to
        /// _adapterControl.
        /// </summary>
        public void Shutdown()
        {
        }

        /// <summary>
        /// Being internal, only code in the same assembly can swap the adapter control; every later
        /// forwarding call then goes to the new instance.
        /// </summary>
        internal void SetAdapterControl(IAdapterControl adapterControl)
        {
            _adapterControl = adapterControl;
        }

        #endregion From IAdapterControl

        #region From ISiplaceSetupCenter
        /// <summary>
        /// Converts the locations with PackagingUnitLocationHelper and forwards them. A failure,
        /// including an unassigned accessor, is logged at Information level and swallowed, so the
        /// caller receives no sign of it.
        /// </summary>
        public void Set(PackagingUnitLocation[] packagingUnitLocations)
        {
            try
            {
                OibSetupCenterAccess.Set(PackagingUnitLocationHelper.get(packagingUnitLocations));
            }
        
            catch (Exception e)
            {
                LogHandler.log(LogCategory, TraceEventType.Information, "Class OIBServiceImpl, " +
                        "Call ISiplaceSetupCenter.Set failed: ", e);
            }
        }

        /// <summary>
        /// Same convert-and-forward pattern as Set, using the accessor's Refill; a failure is again
        /// logged at Information level without rethrowing.
        /// </summary>
        public void Refill(PackagingUnitLocation[] packagingUnitLocations)
        {
            try
            {
                OibSetupCenterAccess.Refill(PackagingUnitLocationHelper.get(packagingUnitLocations));
            }

        
            
            catch (Exception e)
            {
                LogHandler.log(LogCategory, TraceEventType.Information, "Class OIBServiceImpl, " +
                    "Call ISiplaceSetupCenter.Refill failed: ", e);
            }
        }

        /// <summary>
        /// The setup name is passed unchanged and only the component locations are converted.
        /// Failures are logged at Information level, unlike the Error level used by the later setup
        /// center methods.
        /// </summary>
        public void TearDown(string strSetup, ComponentLocation[] componentLocations)
        {
           try
            {
               OibSetupCenterAccess.TearDown(strSetup, ComponentLocationHelper.get(componentLocations));
            }
            
            catch (Exception e)
            {
                LogHandler.log(LogCategory, TraceEventType.Information, "Class OIBServiceImpl, " +
                    "Call ISiplaceSetupCenter.TearDown failed: ", e);
            }
        }

        /// <summary>
        /// Logs the request, fetches the setup for machineId, converts it with MachineSetupHelper
        /// and writes the converted object through Evaluate before returning it. A null back-end
        /// result is logged and returned as null without reaching the converter. An exception is
        /// logged as Error and also yields null, so callers get the same null for no setup and for
        /// a failed call.
        /// </summary>
        public MachineSetup GetReducedActualSetup(string machineId)
        {
            LogHandler.log(LogCategory, TraceEventType.Information, "java call to SetupCenter.GetReducedActualSetup(machineId=" + machineId + ")");
            try
            {
                www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.MachineSetup clsResult = OibSetupCenterAccess.GetReducedActualSetup(machineId);
                if (clsResult == null)
                {
                    LogHandler.log(LogCategory, TraceEventType.Information, ".NET call to SetupCenter.GetReducedActualSetup returned null");
                    return null;
                }
                MachineSetup mResult = MachineSetupHelper.get(clsResult);
                // Reached only after conversion succeeded, so a converter failure leaves nothing
                // written and returns null from the catch.
                Evaluate(mResult);

                LogHandler.log(LogCategory, TraceEventType.Information, ".NET call to SetupCenter.GetReducedActualSetup returned");

                return mResult;
            }

            catch (Exception e)
            {
                LogHandler.log(LogCategory, TraceEventType.Error, ".NET call to SetupCenter.GetReducedActualSetup failed", e);
                return null;
            }
        }

        /// <summary>
        /// Round trip: packaging units are converted in, the accessor updates them, and its results
        /// are converted out with PackagingUnitResultHelper; any exception is logged and yields
        /// null.
        /// </summary>
        public PackagingUnitResult[] Update(PackagingUnit[] packagingUnits)
        {
            try
            {
                return PackagingUnitResultHelper.get(OibSetupCenterAccess.Update(PackagingUnitHelper.get(packagingUnits)));
            }
            catch (Exception e)
            {
                LogHandler.log(LogCategory, TraceEventType.Error, ".NET call to SetupCenter.Update failed", e);
                return null;
            }
        }

        /// <summary>
        /// Same conversion round trip as Update, sent to the accessor's Get; it returns null after
        /// logging on any exception.
        /// </summary>
        public PackagingUnitResult[] Get(PackagingUnit[] packagingUnits)
        {
            try
            {
                return PackagingUnitResultHelper.get(OibSetupCenterAccess.Get(PackagingUnitHelper.get(packagingUnits)));
            }
            catch (Exception e)
            {
                LogHandler.log(LogCategory, TraceEventType.Error, ".NET call to SetupCenter.Get failed", e);
                return null;
            }
        }

        /// <summary>
        /// Same conversion round trip as Update, sent to the accessor's Create; it returns null
        /// after logging on any exception.
        /// </summary>
        public PackagingUnitResult[] Create(PackagingUnit[] packagingUnits)
        {
            try
            {
                return PackagingUnitResultHelper.get(OibSetupCenterAccess.Create(PackagingUnitHelper.get(packagingUnits)));
            }
            catch (Exception e)
            {
                LogHandler.log(LogCategory, TraceEventType.Error, ".NET call to SetupCenter.Create failed", e);
                return null;
            }
        }

        /// <summary>
        /// Same conversion round trip as Create but without a try block, so an exception from the
        /// helpers or the accessor reaches the caller instead of becoming null.
        /// </summary>
        public PackagingUnitResult[] Delete(PackagingUnit[] packagingUnits)
        {
            return PackagingUnitResultHelper.get(OibSetupCenterAccess.Delete(PackagingUnitHelper.get(packagingUnits)));
        }
        /// <summary>
        /// Converts the component locations with ComponentLocationHelper and hands them to the
        /// accessor; the caller gets nothing back either way.
        /// </summary>
        public void Activate(  ComponentLocation[] componentLocations)
        {
            try
            {
                // As in Lock, a failure is logged and not passed on.
                OibSetupCenterAccess.Activate(ComponentLocationHelper.get(componentLocations));
            }
            catch (Exception e)
            {
                LogHandler.log(LogCategory, TraceEventType.Error, ".NET call to SetupCenter.Activate failed", e);
            }
        }
        /// <summary>
        /// The converted locations and the unchanged reason text go to the accessor together.
        /// </summary>
        public void Deactivate(ComponentLocation[] componentLocations, string reason)
        {
            try
            {
                // A failure is logged and not passed on, as in Activate.
                OibSetupCenterAccess.Deactivate(ComponentLocationHelper.get(componentLocations), reason);
            }
            catch (Exception e)
            {
                LogHandler.log(LogCategory, TraceEventType.Error, ".NET call to SetupCenter.Deactivate failed", e);
            }
        }
        /// <summary>
        /// Logs the reason, locks the converted units, then passes the original, unconverted puIDs
        /// array to Evaluate. That write, and the "returned" log entry, happen only if the lock
        /// call did not throw.
        /// </summary>
        public void Lock(PackagingUnit[] puIDs, string reason)
        {
            LogHandler.log(LogCategory, TraceEventType.Information, "java call to SetupCenter.Lock(reason=" + reason + ")");
            try
            {
                OibSetupCenterAccess.Lock(PackagingUnitHelper.get(puIDs), reason);

                Evaluate(puIDs);

                LogHandler.log(LogCategory, TraceEventType.Information, ".NET call to SetupCenter.Lock returned");
            }

            catch (Exception e)
            {
                LogHandler.log(LogCategory, TraceEventType.Error, ".NET call to SetupCenter.Lock failed", e);
            }
        }

        /// <summary>
        /// Mirrors Lock without a reason: convert, unlock, write the original array through
        /// Evaluate, and log the return. Failures are logged as Error and swallowed.
        /// </summary>
        public void Unlock(PackagingUnit[] puIDs)
        {
            LogHandler.log(LogCategory, TraceEventType.Information, "java call to SetupCenter.Unlock");
            try
            {
                OibSetupCenterAccess.Unlock(PackagingUnitHelper.get(puIDs));
                Evaluate(puIDs);

                LogHandler.log(LogCategory, TraceEventType.Information, ".NET call to SetupCenter.Unlock returned");
            }

            catch (Exception e)
            {
                LogHandler.log(LogCategory, TraceEventType.Error, ".NET call to SetupCenter.Unlock failed", e);
            }
        }

        /// <summary>
        /// Converts the back-end configuration with ConfigurationHelper, writes it through Evaluate
        /// and returns it. The bare catch discards the exception, so the Error entry carries no
        /// exception details and the caller gets null.
        /// </summary>
        public Configuration GetConfiguration()
        {
            LogHandler.log(LogCategory, TraceEventType.Information, "java call to SetupCenter.GetConfiguration");
            try
            {
                Configuration clsReturnValue = ConfigurationHelper.get(OibSetupCenterAccess.GetConfiguration());
                Evaluate(clsReturnValue);

                LogHandler.log(LogCategory, TraceEventType.Information, ".NET call to SetupCenter.GetConfiguration returned");

                return clsReturnValue;
            
            }

            catch 
            {
                LogHandler.log(LogCategory, TraceEventType.Error, ".NET call to SetupCenter.GetConfiguration failed");

                return null;
            }
        }
        /// <summary>
        /// Any exception, including one caused by an unassigned accessor, is reported as false, the
        /// same as not connected.
        /// </summary>
        public bool IsConnected()
        {
            try
            {
                return OibSetupCenterAccess.IsConnected();
            }

            catch
            {
                return false;
            }
        }
        /// <summary>
        /// The level is passed on unchanged; the empty catch discards any failure without logging.
        /// </summary>
        public void SetMessageLevel(int messageLevel)
        {
            try
            {
                OibSetupCenterAccess.SetMessageLevel(messageLevel);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Returns null on any failure, and nothing is logged in that case.
        /// </summary>
        public string GetDatabaseName()
        {
            try
            {
                return OibSetupCenterAccess.GetDatabaseName();
            }
            catch
            {
                return null;
            }
        }
        #endregion // ISiplaceSetupCenter

        #region From ILineControl

        /// <summary>
        /// Read-only property that queries the line control session on every access, logging the
        /// value read. On failure it logs an Error and returns null.
        /// </summary>
        public string DatabaseId
        {
            get
            {
                LogHandler.log(LogCategory, TraceEventType.Information, "java call to LineControl.getDatabaseId");
                try
                {
                    String result = OibLineControlAccess.LineControlSession.DatabaseId;
                    LogHandler.log(LogCategory, TraceEventType.Information, ".NET call to LineControl.getDatabaseId returned " + result);

                    return result;
                }
                catch (Exception e)
                {
                    LogHandler.log(LogCategory, TraceEventType.Error, ".NET call to LineControl.getDatabaseId failed, return false ", e);

                    return null;
                }
            }
        }
       
        /// <summary>
        /// Returns the session's time zone string. On failure it logs an Error and returns an empty
        /// string rather than null, so callers should not test for null here.
        /// </summary>
        public string GetAdapterTimeZone()
        {
            try
            {
                return OibLineControlAccess.LineControlSession.GetAdapterTimeZone();
            }
            catch (Exception e)
            {
                LogHandler.log(LogCategory, TraceEventType.Error, ".NET call to LineControl.getAdapterTimeZone failed, return empty string ", e);
                return "";
            }
        }

        /// <summary>
        /// lineName is forwarded unchanged, with no configured-path substitution. The result is
        /// false both when the session reports false and when the call throws, and only the log
        /// tells the two apart.
        /// </summary>
        public bool StopLine(string lineName)
        {
            LogHandler.log(LogCategory, TraceEventType.Information, "java call to LineControl.StopLine(" + lineName + ")");
            try
            {
                bool result = OibLineControlAccess.LineControlSession.StopLine(lineName);
                LogHandler.log(LogCategory, TraceEventType.Information, ".NET call to LineControl.StopLine returned " + result);

                return result;
            }
            catch (Exception e)
            {
                LogHandler.log(LogCategory, TraceEventType.Error, ".NET call to LineControl.StopLine failed, return false ", e);

                return false;
            }
        }

        public bool StopLineConveyor(string lineName, int nLanes)
        {
            LogHandler.log(LogCategory, TraceEventType.Information,
                "java call to LineControl.StopLineConveyor(" + lineName + "," + nLanes + ")");
            try
            {
                // Enum.ToObject accepts any integer, so a number matching no named ConveyorLanes
                // member is passed on as that numeric value rather than rejected here.
                ConveyorLanes lanes = (ConveyorLanes)Enum.ToObject(typeof(ConveyorLanes), nLanes);
                bool result = OibLineControlAccess.LineControlSession.StopLineConveyor(lineName, lanes);
                LogHandler.log(LogCategory, TraceEventType.Information, ".NET call to LineControl.StopLineConveyor returned " + result);

                return result;
            }
            catch (Exception e)
            {
                LogHandler.log(LogCategory, TraceEventType.Error, ".NET call to LineControl.StopLineConveyor failed, return false", e);

                return false;
            }
        }

        /// <summary>
        /// Counterpart of StopLine, with the same logging and the same false-on-failure rule.
        /// </summary>
        public bool ContinueLine(string lineName)
        {
            LogHandler.log(LogCategory, TraceEventType.Information, "java call to LineControl.ContinueLine(" + lineName + ")");
            try
            {
                bool result = OibLineControlAccess.LineControlSession.ContinueLine(lineName);
                LogHandler.log(LogCategory, TraceEventType.Information, ".NET call to LineControl.ContinueLine returned " + result);

                return result;
            }
            catch (Exception e)
            {
                LogHandler.log(LogCategory, TraceEventType.Error, ".NET call to LineControl.ContinueLine failed, return false", e);
                
                return false;
            }
        }

        /// <summary>
        /// Converts the lanes the same way as StopLineConveyor before continuing them; it returns
        /// false on any exception.
        /// </summary>
        public bool ContinueLineConveyor(string lineName, int nLanes)
        {
            LogHandler.log(LogCategory, TraceEventType.Information,
                "java call to LineControl.ContinueLineConveyor(" + lineName + "," + nLanes + ")");
            try
            {
                ConveyorLanes lanes = (ConveyorLanes)Enum.ToObject(typeof(ConveyorLanes), nLanes);
                bool result = OibLineControlAccess.LineControlSession.ContinueLineConveyor(lineName, lanes);
                LogHandler.log(LogCategory, TraceEventType.Information, ".NET call to LineControl.ContinueLineConveyor returned " + result);

                return result;
            }
            catch (Exception e)
            {
                LogHandler.log(LogCategory, TraceEventType.Error, ".NET call to LineControl.ContinueLineConveyor failed, return false", e);
                
                return false;
            }
        }

        /// <summary>
        /// Station, lock flag and blocking application name all go to the session unchanged. The
        /// session's result is logged and returned, or false if the call throws.
        /// </summary>
        public bool BlockStationInputConveyor(string station, Boolean bLock,
                                            String strBlockingApplicationName)
        {
            LogHandler.log(LogCategory, TraceEventType.Information, 
                "java call to LineControl.BlockStationInputConveyor(" + station + "," + bLock + ", "+strBlockingApplicationName+")");
            try
            {
                bool result = OibLineControlAccess.LineControlSession.BlockStationInputConveyor(station, bLock, strBlockingApplicationName);
                LogHandler.log(LogCategory, TraceEventType.Information, ".NET call to LineControl.BlockStationInputConveyor returned " + result);

                return result;
            }
            catch (Exception e)
            {
                LogHandler.log(LogCategory, TraceEventType.Error, ".NET call to LineControl.BlockStationInputConveyor failed, return false", e);
                
                return false;
            }
        }

        /// <summary>
        /// Releases the station input conveyor under the given unblocking application name. The
        /// session's result is logged and returned, or false if the call throws.
        /// </summary>
        public bool UnBlockStationInputConveyor(string station, String strUnblockingApplicationName)
        {
            LogHandler.log(LogCategory, TraceEventType.Information,
                "java call to LineControl.UnBlockStationInputConveyor(" + station + ", " + strUnblockingApplicationName + ")");
            try
            {
                bool result = OibLineControlAccess.LineControlSession.UnBlockStationInputConveyor(station, strUnblockingApplicationName);
                LogHandler.log(LogCategory, TraceEventType.Information, ".NET call to LineControl.UnBlockStationInputConveyor returned " + result);

                return result;
            }
            catch (Exception e)
            {
                LogHandler.log(LogCategory, TraceEventType.Error, ".NET call to LineControl.UnBlockStationInputConveyor failed, return false", e);

                return false;
            }
        }

        public string GetActiveProductionSchedule(string lineName)
        {
            LogHandler.log(LogCategory, TraceEventType.Information, "java call to LineControl.GetActiveProductionSchedule(" + lineName + ")");

            // Starts as null and is replaced only when the session call succeeds, so a failure
            // returns null after the Error is logged.
            String result = null;
            try
            {
                result = OibLineControlAccess.LineControlSession.GetActiveProductionSchedule(lineName);
                LogHandler.log(LogCategory, TraceEventType.Information,
                        ".NET call to LineControl.GetActiveProductionSchedule(" + lineName + ") returned " + result);
            }
            catch (Exception e)
            {
                LogHandler.log(LogCategory, TraceEventType.Error, ".NET call to LineControl.GetActiveProductionSchedule failed", e);
            }           
            
            return result;
        }

        /// <summary>
        /// Converts the session's status with LineControlLineStatusHelper and writes it through
        /// Evaluate. On failure it logs and returns whatever result holds: null if the call or
        /// conversion threw, or the converted status if only Evaluate threw.
        /// </summary>
        public com.daltenor.oib.linecontrol.data.LineControlLineStatus GetLineStatus(string lineName)
        {
            LogHandler.log(LogCategory, TraceEventType.Information, "java call to LineControl.GetLineStatus(" + lineName + ")");

            LineControlLineStatus result = null;
            try
            {
                result = LineControlLineStatusHelper.get(OibLineControlAccess.LineControlSession.GetLineStatus(lineName));
                LogHandler.log(LogCategory, TraceEventType.Information, ".NET call to LineControl.GetLineStatus(" + lineName + ") returned ");

                Evaluate(result);
            }

            catch (Exception e)
            {
                LogHandler.log(LogCategory, TraceEventType.Error, ".NET call to LineControl.GetLineStatus failed", e);
            }

            return result;
        }

        /// <summary>
        /// Resolves the configured line, the production schedule and the schedule entry for
        /// jobName, then starts a download of that entry on the chosen lane. Each failed lookup
        /// returns early with result false and an errorText naming what was missing. An exception
        /// returns its message as errorText. Only the path that reaches the download passes the
        /// StartJobResult to Evaluate.
        /// </summary>
        public com.daltenor.oib.linecontrol.data.StartJobResult startPlacementRecipe(string productionSchedule, string jobName, int conveyor)
        {
            LogHandler.log(LogCategory, TraceEventType.Information, 
                "java call to LineControl.startPlacementRecipe(schedule=" + productionSchedule + ", job=" + jobName + ", conveyor=" + conveyor + ")");

            com.daltenor.oib.linecontrol.data.StartJobResult startJobResult = new com.daltenor.oib.linecontrol.data.StartJobResult();

            try
            {
                // A plain cast with no range check; like Enum.ToObject, it does not throw for
                // values without a named member.
                ConveyorLanes convLane = (ConveyorLanes) conveyor;
                Session session = SiplacePro.oibSpiAccess.Session;
                // resolve line
                Object oLine = session.GetObject(configuredLineFullPath, ObjectServerType.ObjectServerTypeLine);
                // The line object is not used further; this lookup only confirms that
                // configuredLineFullPath exists before the schedule is tried.
                if (oLine == null)
                {
                    startJobResult.errorText = String.Format("Line '{0}' does not exist in SIPLACE Pro.", configuredLineFullPath);
                    startJobResult.result = false;

                    return startJobResult;
                }
                // An empty name or "*" means the schedule currently active on the configured line;
                // for example, "*" with job X picks X from the active schedule. A null
                // productionSchedule throws here and ends in the catch with that message as
                // errorText.
                if (productionSchedule.Equals("") || productionSchedule.Equals("*"))
                {
                    productionSchedule = OibLineControlAccess.LineControlSession.GetActiveProductionSchedule(configuredLineFullPath);
                    LogHandler.log(LogCategory, TraceEventType.Information, "automatic resolved ProductionSchedule is " + productionSchedule);
                }
                // The as-cast makes an object of another type look the same as a missing one: both
                // leave scheduleObject null and give the not-found error.
                ProductionSchedule scheduleObject = session.GetObject(productionSchedule, ObjectServerType.ObjectServerTypeProductionSchedule)
                                                                            as ProductionSchedule;
                if (scheduleObject == null)
                {
                    startJobResult.errorText = String.Format("ProductionSchedule '{0}' not found in SIPLACE Pro.", productionSchedule);
                    startJobResult.result = false;

                    return startJobResult;
                }
                // Walks the elements in the order Values yields them and keeps the first whose
                // recipe name or full path equals jobName, so a short name shared by two recipes
                // selects the first one met.
                bool pseOk = false;
                ProductionScheduleElement pse = null;
                foreach (ProductionScheduleElement pseTmp in scheduleObject.ProductionScheduleElements.Values)
                {
                    if (pseTmp.Recipe.Name.Equals(jobName) || pseTmp.Recipe.FullPath.Equals(jobName))
                    {
                        pseOk = true;
                        pse = pseTmp;
                        break;
                    }
                }
                if (pseOk == false)
                {
                    startJobResult.errorText = String.Format("Job {0} not found in ProductionSchedule '{1}'.", jobName, productionSchedule);
                    startJobResult.result = false;

                    return startJobResult;
                }
                // The element is passed by its position from IndexOf. The empty string, the chips
                // integrity modes and the combined default and technology-channel options are
                // fixed; only the schedule, the index and the lane vary.
                Asm.As.Oib.SiplacePro.LineControl.Contracts.Data.DownloadResult result =
                    OibLineControlAccess.LineControlSession.DownloadIC(
                                scheduleObject.FullPath,
                                scheduleObject.ProductionScheduleElements.IndexOf(pse),
                                "",
                                convLane,
                                IntegrityCheckMode.Chips,
                                IntegrityCheckModeForRepartitioning.Chips,
                                DownloadProcessingOptions.UseDefaultOptions | DownloadProcessingOptions.UseTechnologyChannel);

                // Succeeded becomes the result, and the text of DetailedResults becomes errorText
                // even when the download succeeded.
                startJobResult.result = result.Succeeded;
                
                startJobResult.errorText = result.DetailedResults.ToString();

                }
            catch (Exception e)
            {
                startJobResult.errorText = e.Message;
                startJobResult.result = false;

                return startJobResult;
            }

            Evaluate(startJobResult);

            return startJobResult;
        }

        /// <summary>
        /// Forwarded only while an adapter control is set; otherwise the call does nothing.
        /// </summary>
        public void startSetupCenterNotifyReceiver()
        {
            if (_adapterControl != null)
            {
                _adapterControl.startSetupCenterNotifyReceiver();
            }
        }

        /// <summary>
        /// Guarded by the same null check as the start call.
        /// </summary>
        public void stopSetupCenterNotifyReceiver()
        {
            if (_adapterControl != null)
            {
                _adapterControl.stopSetupCenterNotifyReceiver();
            }
        }
        #endregion // ILineControl

        #region From ISiplacePro
        /// <summary>
        /// Forwarded directly, without a null check or exception handling, as are all the other
        /// adapter forwarding calls down to stopBoardGateKeeper.
        /// </summary>
        public void startMonitoringReceiver()
        {
            _adapterControl.startMonitoringReceiver();
        }
        public void stopMonitoringReceiver()
        {
            _adapterControl.stopMonitoringReceiver();
        }

        /// <summary>
        /// Returns the adapter control's own answer; exceptions from it are not caught here.
        /// </summary>
        public bool ping()
        {
            return _adapterControl.ping();
        }

        public bool isSetupStation()
        {
            return _adapterControl.isSetupStation();
        }

        /// <summary>
        /// All four host values are passed through in the same order.
        /// </summary>
        public void setInterfaceHost(int port, String ipAddress, String canonicalHostName, String hostName)
        {
            _adapterControl.setInterfaceHost(port, ipAddress, canonicalHostName, hostName);
        }

        public void setChannelName(String channelName)
        {
            _adapterControl.setChannelName(channelName);
        }

        public void startTraceReceiver()
        {
            _adapterControl.startTraceReceiver();
        }
        public void stopTraceReceiver()
        {
            _adapterControl.stopTraceReceiver();
        }

        public void startBoardGateKeeper()
        {
            _adapterControl.startBoardGateKeeper();
        }

        public void stopBoardGateKeeper()
        {
            _adapterControl.stopBoardGateKeeper();
        }

        /// <summary>
        /// Delegated to SiplacePro with no logging or exception handling, unlike
        /// getPlacementForBoard.
        /// </summary>
        public CheckInData completeCheckinData(CheckInData checkinData)
        {
            return SiplacePro.completeCheckinData(checkinData);
        }

        /// <summary>
        /// clsTemp stays null unless the call succeeds. A fetched result is logged and written
        /// through Evaluate before being returned, and if Evaluate throws, the fetched result is
        /// still returned.
        /// </summary>
        public PlacementInfo getPlacementForBoard(String boardFullName)
        {
            LogHandler.log(LogCategory, TraceEventType.Information, "java call to SiplacePro.getPlacementForBoard(" + boardFullName + ")");
            PlacementInfo clsTemp = null;
            
            try 
            {
                clsTemp = SiplacePro.getPlacementForBoard(boardFullName);

                LogHandler.log(LogCategory, TraceEventType.Information, ".NET call to SiplacePro.getPlacementForBoard(" + boardFullName + ") returned ");
                
                Evaluate(clsTemp);
            }

            catch (Exception e)
            {
                LogHandler.log(LogCategory, TraceEventType.Error, "java call to SiplacePro.getPlacementForBoard failed", e);
            }

            return clsTemp;
        }

        /// <summary>
        /// Returns null while no ChangeoverReceiver is assigned; otherwise it returns that
        /// receiver's current production data.
        /// </summary>
        public LineChangeoverEventArgs getCurrentLineProductionData()
        {

            if (ChangeoverReceiver == null)
            {
                return null;
            }

            return ChangeoverReceiver.getCurrentLineProductionData();
        }

        #endregion // ISiplacePro
        #region Misc

        /// <summary>
        /// Single output point for results. It passes the object, without checking it for null, to
        /// the MessageWriter given at construction, or does nothing when there is none. Callers
        /// hand it converted results (setup, configuration, line status, start job result,
        /// placement info) and, from Lock and Unlock, the caller's own array.
        /// </summary>
        private void Evaluate(Object arg)
        {
            if (_messageWriter != null)
            {
                _messageWriter.output(arg);
            }
        }
        #endregion // Misc

        #region IDisposable Members

        /// <summary>
        /// Disposes the line control and setup center accessors, each only when its property is not
        /// null.
        /// </summary>
        public void Dispose()
        {
            if (OibLineControlAccess != null)
                OibLineControlAccess.Dispose();
            if (OibSetupCenterAccess != null)
                OibSetupCenterAccess.Dispose();
            if (OibLineControlAccess != null)
                OibLineControlAccess.Dispose();
            if (OibLineControlAccess != null)
                OibLineControlAccess.Dispose();
        }

        #endregion

        #region IOIBDisplayService Members

        /// <summary>
        /// A null, empty or "*" linePath is replaced by configuredLineFullPath; for example, "*"
        /// sends to every station of the configured line. The acknowledgement type and severity are
        /// converted with their helpers, and the remaining client arguments are a fixed 0 and two
        /// nulls. The response is not read. A failure is logged as Error with the same text as the
        /// success entry plus the exception.
        /// </summary>
        public void SendMessageByLinePathAllStations(String linePath, 
                                                     String messageText, 
                                                     String extendedDescription, 
                                                     AcknowledgementType acknowledgementType, 
                                                     Boolean callbackRequest, 
                                                     SeverityLevel severityLevel)
        {
            LogHandler.log(LogCategory, TraceEventType.Information, "java call to SendMessageByLinePathAllStations");

            if (linePath == null || linePath.Length == 0 || linePath.Equals("*"))
            {
                linePath = configuredLineFullPath;
            }
            try
            {
                DisplayServiceClient displayServiceClient =
                    DisplayServiceAccess.DisplayServiceSession;
                Asm.As.Oib.DisplayService.Contracts.Data.Types.AcknowledgementType acktype = AcknowledgementTypeHelper.getAckType(acknowledgementType);
                Asm.As.Oib.DisplayService.Contracts.Data.Types.SeverityLevel sevLevel = SeverityLevelHelper.get(severityLevel);
                
                SendMessageResponse response =
                    displayServiceClient.SendMessageByLinePathAllStations(linePath,
                                                                          messageText,
                                                                          extendedDescription,
                                                                          acktype,
                                                                          callbackRequest,
                                                                          0,
                                                                          sevLevel,
                                                                          null,
                                                                          null);

                LogHandler.log(LogCategory, TraceEventType.Information, "java call to SendMessageByLinePathAllStations finished");

            }
            catch (Exception e)
            {
                LogHandler.log(LogCategory, TraceEventType.Error, "java call to SendMessageByLinePathAllStations finished", e);
            }

        }

        /// <summary>
        /// Same conversion and fixed arguments as the all-stations variant, sent through the
        /// client's first-station call.
        /// </summary>
        public void SendMessageByLinePathFirstStation(String linePath,
                                                     String messageText,
                                                     String extendedDescription,
                                                     AcknowledgementType acknowledgementType,
                                                     Boolean callbackRequest,
                                                     SeverityLevel severityLevel)
        {

            LogHandler.log(LogCategory, TraceEventType.Information, "java call to SendMessageByLinePathFirstStation");

            // Only "*" is substituted here; an empty path is passed to the client unchanged.
            if (linePath.Equals("*"))
            {
                linePath = configuredLineFullPath;
            }
            try
            {
                DisplayServiceClient displayServiceClient =
                    DisplayServiceAccess.DisplayServiceSession;
                Asm.As.Oib.DisplayService.Contracts.Data.Types.AcknowledgementType acktype = AcknowledgementTypeHelper.getAckType(acknowledgementType);
                Asm.As.Oib.DisplayService.Contracts.Data.Types.SeverityLevel sevLevel = SeverityLevelHelper.get(severityLevel);
                
                SendMessageResponse response =
                    displayServiceClient.SendMessageByLinePathFirstStation(linePath,
                                                                          messageText,
                                                                          extendedDescription,
                                                                          acktype,
                                                                          callbackRequest,
                                                                          0,
                                                                          sevLevel,
                                                                          null,
                                                                          null);

                LogHandler.log(LogCategory, TraceEventType.Information,
                    "java call to SendMessageByLinePathFirstStation finished");

            }
            catch (Exception e)
            {
                LogHandler.log(LogCategory, TraceEventType.Error, 
                    "java call to SendMessageByLinePathFirstStation finished", e);
            }

        }

        /// <summary>
        /// Sends to a single station. "*" and "#" stand for the configured first and last machine
        /// paths, and any other path is used as given. The converted types and fixed arguments
        /// match the line path variants.
        /// </summary>
        public void SendMessageByStationPath(String stationPath, 
                                             String messageText, 
                                             String extendedDescription, 
                                             AcknowledgementType acknowledgementType, 
                                             Boolean callbackRequest, 
                                             SeverityLevel severityLevel)
        {
            LogHandler.log(LogCategory, TraceEventType.Information, "java call to SendMessageByStationPath");

            // For example, "#" becomes lastMachineInLine. If the chosen property was never
            // assigned, a null path is passed to the client.
            if (stationPath.Equals("*"))
            {
                stationPath = firstMachineInLine;
            }
            else if (stationPath.Equals("#"))
            {
                stationPath = lastMachineInLine;
            }

            try
            {
                    DisplayServiceClient displayServiceClient =
                        DisplayServiceAccess.DisplayServiceSession;
                Asm.As.Oib.DisplayService.Contracts.Data.Types.AcknowledgementType acktype = AcknowledgementTypeHelper.getAckType(acknowledgementType);
                Asm.As.Oib.DisplayService.Contracts.Data.Types.SeverityLevel sevLevel = SeverityLevelHelper.get(severityLevel);

                    SendMessageResponse response = 
                        displayServiceClient.SendMessageByStationPath(stationPath,
                                                                             messageText,
                                                                             extendedDescription,
                                                                             acktype,
                                                                             callbackRequest,
                                                                             0,
                                                                             sevLevel,
                                                                             null,
                                                                             null);

                LogHandler.log(LogCategory, TraceEventType.Information,
                    "java call to SendMessageByStationPath finished");

                                             }
            catch (Exception e)
            {
                LogHandler.log(LogCategory, TraceEventType.Error, 
                    "java call to SendMessageByStationPath finished with failure", e);
            }
        }

        #endregion
        #endregion Methods
    }
#endregion
}
