/*
 * Hosts the proxy as a Windows service or, through Main, as a console process, and connects it at
 * start-up to the OIB core and its line services. OnStart sets the working folder and calls
 * InitService, which reads app settings, checks for administrator rights, collects product
 * versions into the static versionList and reads the SetupCenter configuration. Depending on
 * isSetupStation and offlineMode, it then creates event receivers and hands them to the shared
 * AdapterControl and OIBServiceImpl. Next it opens the socket listener, the ./xml folder monitor
 * and a statistics thread, and when online starts the receivers last. OnStop and OnShutdown undo
 * this through ShutdownService, and WindowsServiceInstaller registers and starts the service under
 * the same name.
 */
using System;
using System.Collections.Generic;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.ServiceProcess;
using System.Threading;

using com.daltenor.mes.proxy.winservice;

using com.daltenor.mes.proxy.business;
using Asm.As.Oib.Client;
using com.daltenor.oib;

using System.Collections;

using Daltenor.Oib;
using Asm.As.Oib.Client.CustomExtensions;
using com.daltenor.oib.siplacepro.service;
using System.ServiceModel.Description;

namespace com.daltenor.mes.proxy.winservice
{
    public partial class WindowsService : ServiceBase
    {
        /// <summary>
        /// Set to the configured line name, or to "SetupStation" in setup-station mode, while
        /// InitService reads the SetupCenter configuration.
        /// </summary>
        private string _lineFullPath;
        /// <summary>
        /// Created near the end of InitService, so it is still null if start-up ended earlier;
        /// ShutdownService checks for that.
        /// </summary>
        private sockets.SocketAdapter _socketAdapter;
  
        /// <summary>
        /// Shared hub: InitService stores the OIB client, the receivers and versionList in it, and
        /// the event handler, service implementation and socket adapter are all built with it.
        /// ShutdownService disposes it last.
        /// </summary>
        private readonly AdapterControl _adapterControl = new AdapterControl();
        /// <summary>
        /// Created first in InitService and given to every receiver, so all receivers report
        /// through this one handler.
        /// </summary>
        private OIBEventHandler _eventHandler;
        private OibClient _oibClient;
        /// <summary>
        /// Static because the static GetFileVersionNr appends to it, so InitService must create it
        /// before that call. The same list object is passed to AdapterControl.productVersions and
        /// to the statistics worker.
        /// </summary>
        static List<KeyValue> versionList = null;

        /// <summary>
        /// Created and started by InitService. ShutdownService asks it to stop and then joins
        /// statisticThread, so stopping waits until DoWork returns.
        /// </summary>
        StatisticWorker statisticWorker;
        Thread statisticThread;

        /// <summary>
        /// ServiceName must match the name WindowsServiceInstaller registers; otherwise the
        /// installed service and this process do not correspond.
        /// </summary>
        public WindowsService()
        {
            ServiceName = "dalteNor OIB Proxy";
            EventLog.Log = "Application";

            CanHandlePowerEvent = true;
            CanHandleSessionChangeEvent = true;
            CanPauseAndContinue = true;
            CanShutdown = true;
            CanStop = true;
        }

        static string GetVersionNr()
        {
            Assembly a = Assembly.GetExecutingAssembly();
            AssemblyName aName = a.GetName();

            object[] attributes = a.GetCustomAttributes(typeof(AssemblyProductAttribute), true);
            String product = String.Empty;
            if (attributes.Length > 0)
            {
                AssemblyProductAttribute productAttribute = attributes[0] as AssemblyProductAttribute;
                product = productAttribute.Product;
            }
            // Format indexes start at 1, so argument 0 (the product) is skipped and only the four
            // version parts are joined. The product is prefixed on the next line.
            String version = String.Format("{1}.{2}.{3}.{4}", product, aName.Version.Major, aName.Version.Minor, aName.Version.Build, aName.Version.Revision);
            String str = String.Format("{0} - Version: {1}", product, version);
            return str;
        }

        /// <summary>
        /// Returns the file product version line and adds three entries to versionList: the product
        /// with its file product version, then two key=value pairs taken from the file's Comments
        /// field.
        /// </summary>
        static string GetFileVersionNr()
        {
            Assembly a = Assembly.GetExecutingAssembly();
            object[] attributes = a.GetCustomAttributes(typeof(AssemblyProductAttribute), true);
            String product = String.Empty;
            if (attributes.Length > 0)
            {
                AssemblyProductAttribute productAttribute = attributes[0] as AssemblyProductAttribute;
                product = productAttribute.Product;
            }

            FileVersionInfo info = FileVersionInfo.GetVersionInfo(a.Location);
            versionList.Add(new KeyValue() { key = product, value = info.ProductVersion });

            String str = String.Format("{0} - FileVersion: {1}", product, info.ProductVersion);

            // Split() with no arguments splits on whitespace. Comments must hold at least five
            // tokens, with the fourth and fifth written as key=value. For example, "a b c K1=V1
            // K2=V2" adds K1→V1 and K2→V2. Fewer tokens, or a token without '=', throws; the outer
            // catch in InitService then logs a failed initialization.
            var commentSplit = info.Comments.Split();
            var part4 = commentSplit[3].Split('=');
            versionList.Add(new KeyValue() { key = part4[0], value = part4[1] });
            var part5 = commentSplit[4].Split('=');
            versionList.Add(new KeyValue() { key = part5[0], value = part5[1] });

            return str;
        }

        /// <summary>
        /// main function to start the dalteNor Proxy SetupCenter Service as application
        /// (not running as Windows Service)
        /// </summary>
        private static void Main()
        {
            // Only exceptions whose IsTerminating flag is set are logged, as a header line
            // followed by the exception text.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler((sender, e) => {
                if (e.IsTerminating) {
                    Object o = e.ExceptionObject;
                    LogHandler.log("dalteNor-OIB", TraceEventType.Critical, "### general exception handling ###");
                    LogHandler.log("dalteNor-OIB", TraceEventType.Critical, o.ToString());
                }
            });

            // Console mode follows the same start and stop path as the service. Pressing Enter on
            // the console triggers OnStop.
            var service = new WindowsService();
            service.OnStart(null);
            Console.ReadLine();
            service.OnStop();
        }

        protected override void OnStart(string[] args)
        {
            // A service starts in the system folder; ./xml and ./output are the folders beside the
            // program.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            // InitService catches its own exceptions and returns early when rights are missing, so
            // OnStart returns normally even when nothing was set up. Only the Environment.Exit
            // calls inside it end the process.
            InitService();
            base.OnStart(args);
        }

        protected override void OnStop()
        {
            // ShutdownService checks each member for null, so stopping after a partial start only
            // cleans up what exists.
            ShutdownService();
            base.OnStop();
        }

        protected override void OnShutdown()
        {
            // A system shutdown takes the same cleanup path as a normal stop.
            ShutdownService();
            base.OnShutdown();
        }

        /// <summary>
        /// The order of steps matters. versionList must exist before the version helpers run, and
        /// the OIB client before every access object. Display service, Line Control access and the
        /// operator notification manager must exist before traceability, changeover and board
        /// gatekeeper, which take them. All receivers are stored in AdapterControl before they are
        /// started at the end. Any exception skips the remaining steps and is only logged.
        /// </summary>
        private void InitService()
        {
            // One MessageWriter instance is shared by the event handler and by OIBServiceImpl.
            MessageWriter messageWriter = new MessageWriter();
            messageWriter.init();

            // create CustomClient
            _eventHandler = new OIBEventHandler(_adapterControl, messageWriter);

            #region settings
            // settings
            System.Configuration.AppSettingsReader appSettings = new System.Configuration.AppSettingsReader();

            try
            {
                // AppSettingsReader.GetValue throws when a key is missing or cannot be converted,
                // which jumps to the final catch and ends start-up. Display service, traceability
                // and board gatekeeper are used only with a port above 0. The other ports are used
                // as given.
                var listenPort = (int)appSettings.GetValue("ListenPort", typeof(int));
                var oibCoreHostName = (string)appSettings.GetValue("OIBCoreHostName", typeof(string));
                var siplaceProEventPort = (int)appSettings.GetValue("SiplaceProEventPort", typeof(int));
                var displayServiceEventPort = (int)appSettings.GetValue("DisplayServiceEventPort", typeof(int));
                var setupCenterNotifyPort = (int)appSettings.GetValue("SetupCenterNotifyPort", typeof(int));
                var setupCenterExternalControlPort = (int)appSettings.GetValue("SetupCenterExternalControlPort", typeof(int));
                var traceServicePort = (int)appSettings.GetValue("TraceServicePort", typeof(int));
                var monitoringReceiverPort = (int)appSettings.GetValue("MonitoringReceiverPort", typeof(int));
                var boardGateKeeperEventPort = (int)appSettings.GetValue("BoardGateKeeperEventPort", typeof(int));

                // isSetupStation skips the line lookup and every line-bound part. offlineMode
                // skips creating the OIB event and access connections, but the SetupCenter
                // configuration and the service locator are still queried.
                bool isSetupStation = (bool)appSettings.GetValue("isSetupStation", typeof(bool));
                bool offlineMode = (bool)appSettings.GetValue("offlineMode", typeof(bool));
                string lineName = (string)appSettings.GetValue("LineName", typeof(string));
                #endregion settings

                WindowsIdentity identity = WindowsIdentity.GetCurrent();
                WindowsPrincipal principal = new WindowsPrincipal(identity);

                // Without administrator rights the method returns without throwing, so nothing
                // after this point is created.
                if (!principal.IsInRole(WindowsBuiltInRole.Administrator))
                {
                    LogHandler.log("dalteNor-OIB", TraceEventType.Critical, getHeadertext("dalteNor.OIB.Adapter Startup Problem"));
                    LogHandler.log("dalteNor-OIB", TraceEventType.Critical, "");
                    LogHandler.log("dalteNor-OIB", TraceEventType.Critical, "Insufficient privileges!");
                    LogHandler.log("dalteNor-OIB", TraceEventType.Critical, "This process needs to be started with administrative privileges.");
                    LogHandler.log("dalteNor-OIB", TraceEventType.Critical, "Right click on the executable file and select \"Run As Administrator\"");
                    return;
                }

                _eventHandler.LineName = lineName;
                // Created here, after the rights check and before GetFileVersionNr, which appends
                // to it.
                versionList = new List<KeyValue>();
                _adapterControl.productVersions = versionList;


                LogHandler.log("dalteNor-OIB", TraceEventType.Information, getHeadertext("dalteNor.OIB.Adapter"));

                string str = GetVersionNr();
                LogHandler.log("dalteNor-OIB", TraceEventType.Information, str);

                string thisversion = GetFileVersionNr();
                LogHandler.log("dalteNor-OIB", TraceEventType.Information, thisversion);

                LogHandler.log("dalteNor-OIB", TraceEventType.Information, "listening for incoming connections on port " + listenPort);


                // sets the StationMode to true or false
                _adapterControl._isSetupStation = isSetupStation;
                if (isSetupStation)
                {
                    LogHandler.log("dalteNor-OIB", TraceEventType.Information, "running in SetupStation Mode");
                }

                // retrieve product version of all OIB-dlls
                var oibAssemblys = AppDomain.CurrentDomain.GetAssemblies();
                // Only assemblies already loaded into the domain are examined. Each whose full
                // name starts with "AsmApi" adds its own "AsmApi" entry, so several such
                // assemblies give repeated keys.
                foreach (Assembly oibAssembly in oibAssemblys)
                {
                    if (oibAssembly.FullName.StartsWith("AsmApi"))
                    {
                        AssemblyProductAttribute productAttribute = (AssemblyProductAttribute)Attribute.GetCustomAttribute(oibAssembly, typeof(AssemblyProductAttribute));
                        versionList.Add(new KeyValue() { key = "AsmApi", value = productAttribute.Product });
                        Console.WriteLine("AsmApi" + productAttribute.Product);
                    }
                }
            
                LogHandler.log("dalteNor-OIB", TraceEventType.Information, getHeadertext("OIB Startup"));

                // connect to core
                _oibClient = new OibClient("dalteNor", "OibAdapter", oibCoreHostName, lineName);
                // These stay empty in setup-station mode, where no line is looked up.
                String firstMachineInLine = "";
                String lastMachineInLine = "";

                //Set OibClient in adapterControll and ServiceImpl
                _adapterControl.OibClient = _oibClient;

                LogHandler.log("dalteNor-OIB", TraceEventType.Information, getHeadertext("Setup Center Access"));

                // create ServiceImpl
                var serviceImpl = new OIBServiceImpl(_adapterControl, messageWriter);
                // SetupCenter access is fetched in every mode, because the configuration read
                // below goes through it.
                serviceImpl.OibSetupCenterAccess = _oibClient.GetOibSetupCenterAccess();

                com.daltenor.oib.setupcenter.data.Configuration configuration = null;
                _eventHandler.serviceImpl = serviceImpl;
                List<string> lineMachines = new List<string>();
                try
                {
                    // Exit code -3 means SetupCenter returned no product version. Exit code -4
                    // means the line is not configured, or that reading the configuration threw
                    // (for example on a null configuration). Environment.Exit ends the process, so
                    // nothing below runs in those cases.
                    configuration = serviceImpl.GetConfiguration();
                    var productVersion = configuration.productVersion;
                    if (productVersion == null)
                    {
                        LogHandler.log("dalteNor-OIB", TraceEventType.Critical, "dalteNor OIB.Adapter can not work without SetupCenter connection");
                        Environment.Exit(-3);
                    }
                    LogHandler.log("dalteNor-OIB", TraceEventType.Information, "SetupCenter connected, version = " + productVersion);
                    versionList.Add(new KeyValue() { key = "SetupCenter", value = productVersion });

                    if (!isSetupStation)
                    {
                        bool isLineGiven = false;
                        // machines must not be empty, since index 0 is read. For machines [A, B,
                        // C], the first is A, the last is C, lineMachines is A, B, C, and A
                        // becomes BoardGateKeeperHelper.machineName. If several entries carry the
                        // same line name, the last one sets first and last, while lineMachines
                        // collects machines from all of them.
                        foreach (var lineConfig in configuration.lineConfigurations)
                        {
                            if (lineConfig.lineName == lineName)
                            {
                                _lineFullPath = lineName; // NEW for 8.x
                                isLineGiven = true;
                                firstMachineInLine = lineConfig.machines[0].machineName;
                                lastMachineInLine = lineConfig.machines[lineConfig.machines.Length - 1].machineName;
                                com.daltenor.oib.boardgatekeeper.data.BoardGateKeeperHelper.machineName = firstMachineInLine;
                                foreach (var machine in lineConfig.machines)
                                {
                                    lineMachines.Add(machine.machineName);
                                }
                            }
                        }

                        if (!isLineGiven)
                        {
                            LogHandler.log("dalteNor-OIB", TraceEventType.Critical, String.Format("Line '{0}' is not configured in Setup Center. Adapter stops.", lineName));
                            Environment.Exit(-4);
                        }
                    } else
                    {
                        LogHandler.log("dalteNor-OIB", TraceEventType.Information, "use fix url extension '/SetupStation'");
                        _lineFullPath = "SetupStation";
                    }
                }
                catch (Exception e)
                {
                    LogHandler.log("dalteNor-OIB", TraceEventType.Error, "SetupCenter NOT connected, unable to get version information", e);
                    Environment.Exit(-4);
                }
                // This is set to the configured lineName in both modes, not to _lineFullPath, so
                // in setup-station mode it differs from "SetupStation".
                serviceImpl.configuredLineFullPath = lineName; // NEW for 8.x
                serviceImpl.firstMachineInLine = firstMachineInLine;
                serviceImpl.lastMachineInLine = lastMachineInLine;
                // OperatorNotification is needed by several receivers
                OperatorNotificationManager operatorNotificationManager = null;
                // Remains null when offline, when the display port is 0 or less, or when
                // initDisplayService fails. The operator notification manager and traceability
                // then receive null.
                OibDisplayServiceAccess oibDisplayServiceAccess = null;

                // Remains null in offline mode; DirectoryMonitor is still handed this value.
                SetupCenterExternalControlReceiver setupCenterExternalControlReceiver = null;
                if (!offlineMode)
                {
                    LogHandler.log("dalteNor-OIB", TraceEventType.Information, getHeadertext("SetupCenterExternalControl"));
                    var oibSetupCenterExternalControlEvents = 
                        _oibClient.GetOibSetupCenterExternalControlEvents(setupCenterExternalControlPort, PortsharingMode.PortsharingForSameProcess);
                    setupCenterExternalControlReceiver = new SetupCenterExternalControlReceiver(oibSetupCenterExternalControlEvents);
                    setupCenterExternalControlReceiver._eventHandler = _eventHandler;
                    _adapterControl.SetupCenterExternalControlReceiver = setupCenterExternalControlReceiver;

                    // A display port of 0 or less leaves the display service out.
                    if (displayServiceEventPort > 0)
                    {
                        oibDisplayServiceAccess = initDisplayService(displayServiceEventPort, serviceImpl);
                    }
                }
            
                // traceability (has to be initialized before changeover receiver)
                TraceabilityReceiver traceabilityReceiver = null;

                // initialize SIPLACE PRO
                SiplacePro siplacePro = null;
                if (!isSetupStation)
                {
                    // Setup Center Events
                    LogHandler.log("dalteNor-OIB", TraceEventType.Information, getHeadertext("Setup Center Events"));
                    // Push subscription on setupCenterNotifyPort with a one-minute span, limited
                    // to lineMachines. It is requested even in offline mode; only when online is
                    // it wrapped in a SetupCenterReceiver and passed to the changeover manager.
                    var coreSubscriptionParameters = new OibCoreSubscriptionParamters(
                        SubscriptionType.PushNotification, setupCenterNotifyPort, TimeSpan.FromMinutes(1.0),
                        PortsharingMode.PortsharingForSameProcess);
                    var oibSetupCenterEvents = _oibClient.GetOibSetupCenterEvents(coreSubscriptionParameters, lineMachines);

                    if (!offlineMode)
                    {
                        // isSetupStation is always false inside this branch.
                        _adapterControl.SetupCenterReceiver =
                            new SetupCenterReceiver(oibSetupCenterEvents, _oibClient.LineFullPath, isSetupStation);
                        _adapterControl.SetupCenterReceiver._eventHandler = _eventHandler;
                    }


                    LogHandler.log("dalteNor-OIB", TraceEventType.Information, getHeadertext("SIPLACE Pro"));
                    #region siplace pro
                    OibSpiAccess oibSpiAccess = null;
                    String spiVersion = "";
                    if (!offlineMode)
                    {
                        // In offline mode oibSpiAccess stays null and spiVersion stays empty, and
                        // every later SPI-based step is skipped as well.
                        oibSpiAccess = _oibClient.GetOibSpiAccess(siplaceProEventPort, PortsharingMode.PortsharingForSameProcess);
                        spiVersion = oibSpiAccess.Session.SPIVersion;
                    }
                    #endregion siplace pro

                    // Monitoring
                    LogHandler.log("dalteNor-OIB", TraceEventType.Information, getHeadertext("Monitoring Events"));
                    if (!offlineMode)
                    {
                        var oibMonitoringEventsSubscriptionParamters = new OibCoreSubscriptionParamters(
                            SubscriptionType.PushNotification, monitoringReceiverPort, TimeSpan.FromMinutes(1.0),
                            PortsharingMode.PortsharingForSameProcess);
                        // Push subscription on monitoringReceiverPort with a one-minute span; the
                        // receiver is stored but is not started until the end of InitService.
                        var monitoringEvents = _oibClient.GetOibMonitoringEvents(oibMonitoringEventsSubscriptionParamters);

                        _adapterControl.MonitoringReceiver = new MonitoringReceiver(monitoringEvents, _oibClient.LineFullPath);
                        _adapterControl.MonitoringReceiver._eventHandler = _eventHandler;
                    }

                    // Records versions only for the listed service names, and only for services
                    // that report a non-null configuration. The catch rethrows, so a locator
                    // failure reaches the outer catch and ends start-up before the socket adapter
                    // exists.
                    try
                    {
                        HashSet<String> serviceNames = new HashSet<string>();
                        serviceNames.Add("ConfigurationManager");
                        serviceNames.Add("ServiceLocator");
                        serviceNames.Add("DisplayService");
                        serviceNames.Add("SIPLACE.SetupCenter.MaterialControl");
                        serviceNames.Add("SIPLACE.Pro.LineControl");
                        serviceNames.Add("SIPLACE.Monitoring");
                        serviceNames.Add("SIPLACE.Pro.SPI");
                        var locatorClient = _oibClient.GetSeriviceLocatorClient();
                        foreach (var service in locatorClient.GetAllServices())
                        {
                            if (serviceNames.Contains(service.ServiceName) && service.Configuration != null)
                            {
                                versionList.Add(new KeyValue() { key = service.ServiceName, value = service.ServiceVersion });
                            }
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    // siplace pro
                    if (!offlineMode)
                    {
                        // A non-null siplacePro later tells the folder-monitor setup that SIPLACE
                        // Pro is available. Its fields are assigned before RegisterCallback is
                        // called.
                        siplacePro = new SiplacePro();
                        siplacePro._eventHandler = _eventHandler;
                        siplacePro.oibSpiAccess = oibSpiAccess;
                        siplacePro.RegisterCallback();
                        serviceImpl.SiplacePro = siplacePro;
                        LogHandler.log("dalteNor-OIB", TraceEventType.Information, getHeadertext("Siplace Pro"));
                        versionList.Add(new KeyValue() { key = "SiplacePro", value = siplacePro.oibSpiAccess.Session.ProductVersion });


                        // SIPLACE Pro events
                        var oibSpiEvents = _oibClient.GetOibSpiEvents(oibSpiAccess);
                        // Download events are started on this events object before SpiReceiver and
                        // the changeover manager are built on it.
                        oibSpiEvents.StartDownloadEvents();

                        var spiReceiver = new SpiReceiver(oibSpiEvents, _eventHandler);
                        _adapterControl.SpiReceiver = spiReceiver;

                        LogHandler.log("dalteNor-OIB", TraceEventType.Information, getHeadertext("Line Control"));
                        serviceImpl.OibLineControlAccess = _oibClient.GetOibLineControlAccess();
                        LogHandler.log("dalteNor-OIB", TraceEventType.Information, "connect to Line Control: " + serviceImpl.OibLineControlAccess.OibServiceComputerName);
                        // A missing database id is only logged and start-up continues. The
                        // ProductVersion read just below has no such guard, so a failure there
                        // goes to the outer catch.
                        try
                        {
                            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "Line Control Database Id: " + serviceImpl.OibLineControlAccess.LineControlSession.DatabaseId);
                        }
                        catch (Exception exc)
                        {
                            LogHandler.log("dalteNor-OIB", TraceEventType.Critical, "Line Control Database Id not detected", exc);
                        }
                        LogHandler.log("dalteNor-OIB", TraceEventType.Information, "Line Control: " + serviceImpl.OibLineControlAccess.LineControlSession.ProductVersion);
                        versionList.Add(new KeyValue() { key = "LineControl", value = serviceImpl.OibLineControlAccess.LineControlSession.ProductVersion });

                        // Built after Line Control access, which it takes; oibDisplayServiceAccess
                        // may be null here. initTraceability returns null when its port is 0 or
                        // setup fails, and DirectoryMonitor then receives no trace receiver.
                        operatorNotificationManager = new OperatorNotificationManager(_oibClient,
                            oibSpiAccess,
                            serviceImpl.OibLineControlAccess,
                            oibDisplayServiceAccess);                    

                        // now start traceability receiver
                        traceabilityReceiver = initTraceability(traceServicePort, oibSpiAccess, serviceImpl.OibLineControlAccess, oibDisplayServiceAccess, operatorNotificationManager);

                        LogHandler.log("dalteNor-OIB", TraceEventType.Information, getHeadertext("Changeover Manager"));
                        Asm.As.Oib.Client.CustomExtensions.ChangeoverManager changeoverManager = 
                            new ChangeoverManager(oibSpiAccess, oibSpiEvents, serviceImpl.OibSetupCenterAccess,
					        oibSetupCenterEvents, serviceImpl.OibLineControlAccess, operatorNotificationManager, lineName);

                        ChangeoverReceiver changeoverReceiver = new ChangeoverReceiver(changeoverManager);
                        changeoverReceiver._eventHandler = _eventHandler;

                        _adapterControl.ChangeoverReceiver = changeoverReceiver;
                        // The same ChangeoverReceiver is stored in both AdapterControl and
                        // OIBServiceImpl. The board gatekeeper set up next receives lineName as
                        // its configured line path.
                        serviceImpl.ChangeoverReceiver = changeoverReceiver; 

                        // initialize board gatekeeper receiver
                        initBoardGateKeeper(boardGateKeeperEventPort, _eventHandler, _adapterControl, oibSpiAccess, oibSpiEvents, operatorNotificationManager, lineName);
                    }
                } 

                // start socket connection
                LogHandler.log("dalteNor-OIB", TraceEventType.Information, getHeadertext("iHap Connection"));
                // Created in every mode, including setup station and offline. It listens on
                // ListenPort with the shared AdapterControl and service implementation.
                _socketAdapter = new sockets.SocketAdapter(listenPort, _adapterControl, serviceImpl);

                // for scanner support
                string curpath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
                // This path is only logged; the ./xml check below resolves against the working
                // folder set in OnStart.
                LogHandler.log("dalteNor-OIB", TraceEventType.Information, "current path = " + curpath);

                /**
                 * check for ./xml directory and then set watchers for complete installation to check for xml 
                 * files and paste content to adapter
                 */
                if (System.IO.Directory.Exists("./xml"))
                {
                    LogHandler.log("dalteNor-OIB", TraceEventType.Information, "directory ./xml exists, start scanning");
                    // Scanner: start
                    var dirmonitor = new DirectoryMonitor();
                    if (traceabilityReceiver != null)
                    {
                        dirmonitor.setTraceReceiver(traceabilityReceiver);
                    }
                    if (_adapterControl.MonitoringReceiver != null)
                    {
                        dirmonitor.setMonitoringReceiver(_adapterControl.MonitoringReceiver);
                    }

                    dirmonitor.setSetupCenterReceiver(_adapterControl.SetupCenterReceiver);
                    dirmonitor.setSetupCenterExternalControl(setupCenterExternalControlReceiver);

                    if (siplacePro != null)
                    {
                        dirmonitor.setSiplacePro(serviceImpl.SiplacePro);
                    }

                    #region additional changeover schedule
                    dirmonitor.changeoverReceiver = _adapterControl.ChangeoverReceiver;
                    #endregion additional changeover schedule

                    dirmonitor.boardGateKeeperReceiver = _adapterControl.BoardGateKeeperReceiver;

                    // Started only after every receiver has been assigned.
                    dirmonitor.Start();
                    // Scanner: end
                }

                // Logs every proxy version except entries keyed "AsmApi", with the key
                // left-aligned in 50 columns and the value right-aligned in 10.
                List<KeyValuePair<string, string>> oibProxyVersions = _oibClient.GetOibProxyVersions();

                LogHandler.log("dalteNor-OIB", TraceEventType.Information, getHeadertext("OIB Proxy Versions"));

                foreach (KeyValuePair<string, string> oibPair in oibProxyVersions)
                {
                    if (!oibPair.Key.Equals("AsmApi"))
                    {
                        LogHandler.log("dalteNor-OIB", TraceEventType.Information, String.Format("{0,-50} {1,10}", oibPair.Key, oibPair.Value));

                    }
                }

                LogHandler.log("dalteNor-OIB", TraceEventType.Information, getHeadertext("Statistic Thread"));
                try
                {
                    // A failure here is logged but does not stop the remaining start-up steps.
                    statisticWorker = new StatisticWorker();
                    statisticWorker.setVersionList(versionList);
                    statisticThread = new Thread(new ThreadStart(statisticWorker.DoWork));
                    statisticThread.Start();
                    LogHandler.log("dalteNor-OIB", TraceEventType.Information, "Statistic thread started! ");
                }
                catch (Exception e)
                {
                    LogHandler.log("dalteNor-OIB", TraceEventType.Critical, "Statistic thread NOT started!", e);
                }

                LogHandler.log("dalteNor-OIB", TraceEventType.Information, getHeadertext("Initialization completed"));

                // Receivers are started only now, after all are stored in AdapterControl and the
                // socket adapter and folder monitor exist. In offline mode none are started.
                if (!offlineMode) {
                    _adapterControl.startMonitoringReceiver();
                    _adapterControl.startSetupCenterNotifyReceiver();
                    _adapterControl.startTraceReceiver();
                    _adapterControl.startBoardGateKeeper();
                }
            }
            catch (Exception e)
            {
                // Catches everything from the settings read onward, including the rethrow from the
                // service-locator block. Start-up then ends, and whatever was created so far stays
                // in place.
                LogHandler.log("dalteNor-OIB", TraceEventType.Critical, "Initialization failed! " + e.Message, e);
            }
        }

        /// <summary>
        /// Returns the display service access, or null on failure. The finally block stores the
        /// result in serviceImpl.DisplayServiceAccess either way, so that property is null when the
        /// service is unavailable.
        /// </summary>
        private OibDisplayServiceAccess initDisplayService(int displayServiceEventPort,
                                                           OIBServiceImpl serviceImpl)
        {
            OibDisplayServiceAccess oibDisplayServiceAccess = null;
            try
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Information, getHeadertext("DisplayService"));
                oibDisplayServiceAccess = _oibClient.GetOibDisplayServiceAccess(displayServiceEventPort, PortsharingMode.PortsharingForSameProcess);
            }
            catch (System.Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Warning, "DisplayService not initialized correctly, continue without DisplayService", e);
            }
            finally
            {
                serviceImpl.DisplayServiceAccess = oibDisplayServiceAccess;
            }
            return oibDisplayServiceAccess;
        }

        /**
         * initialize the traceability receiver
         */
        private TraceabilityReceiver initTraceability(int traceServicePort,
                                                      OibSpiAccess oibSpiAccess,
                                                      OibLineControlAccess oibLineControlAccess,
                                                      OibDisplayServiceAccess oibDisplayServiceAccess,
                                                      OperatorNotificationManager operatorNotificationManager)
        {
            TraceabilityReceiver traceabilityReceiver = null;

            LogHandler.log("dalteNor-OIB", TraceEventType.Information, getHeadertext("Traceability"));

            // A port of 0 or less disables traceability; AdapterControl.TraceReceiver is then left
            // untouched and the method returns null.
            if (traceServicePort > 0)
            {
                try
                {

                    var traceabilityEvents = _oibClient.GetOibTraceabilityEvents(traceServicePort, PortsharingMode.PortsharingForSameProcess);
                    traceabilityReceiver = new TraceabilityReceiver(traceabilityEvents, _eventHandler, operatorNotificationManager);
                }
                catch (System.Exception e)
                {
                    LogHandler.log("dalteNor-OIB", TraceEventType.Error, "Traceability initialization failure", e);
                }
                finally
                {
                    // Runs on success and on failure, so TraceReceiver becomes null after a failed
                    // setup.
                    _adapterControl.TraceReceiver = traceabilityReceiver;
                }
            }
            else
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Information, "Traceability switched off by configuration (port is set to 0)");
            }

            return traceabilityReceiver;
        }

        /// <summary>
        /// Follows the same pattern as initTraceability but returns nothing. The receiver reaches
        /// other code only through adapterControl.BoardGateKeeperReceiver, and a port of 0 or less
        /// leaves it untouched.
        /// </summary>
        private void initBoardGateKeeper(
            int boardGateKeeperEventPort,
            OIBEventHandler eventHandler,
            AdapterControl adapterControl,
            OibSpiAccess oibSpiAccess,
            OibSpiEvents oibSpiEvents,
            OperatorNotificationManager operatorNotificationManager,
            String configuredLineFullPath) // NEW for 8.x
        {
            BoardGateKeeperReceiver receiver = null;

            LogHandler.log("dalteNor-OIB", TraceEventType.Information, getHeadertext("BoardGateKeeper"));

            if (boardGateKeeperEventPort > 0)
            {
                try
                {
                    var boardGateKeeperEvents = _oibClient.GetOibBoardGateKeeperEvents(boardGateKeeperEventPort, PortsharingMode.PortsharingForSameProcess);

                    receiver = new BoardGateKeeperReceiver(boardGateKeeperEvents, eventHandler);

                    // The wrapper is a local whose VirtualInkspotData is built from the receiver's
                    // data. If this part throws after the receiver exists, finally still stores
                    // the receiver while the error is logged.
                    VirtualInkspotHandlerWrapper virtualInkspotHandlerWrapper = new VirtualInkspotHandlerWrapper(
                        oibSpiAccess, 
                        oibSpiEvents, 
                        boardGateKeeperEvents, 
                        operatorNotificationManager, 
                        configuredLineFullPath);

                    virtualInkspotHandlerWrapper.VirtualInkspotData = new VirtualInkspotData(receiver.VirtualInkspotData);
                }
                catch (System.Exception e)
                {
                    LogHandler.log("dalteNor-OIB", TraceEventType.Error, "BoardGateKeeper initialization failure", e);
                }
                finally
                {
                    adapterControl.BoardGateKeeperReceiver = receiver;
                }
            }
            else
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Information, "BoardGateKeeper switched off by configuration (port is set to 0)");
            }
        }

        /// <summary>
        /// With a dash string of length L, the result is 10 dashes, a space, the title, a space and
        /// L minus the title length in dashes, so every header has width L+12. For example, "OIB
        /// Startup" (11 characters) is followed by L−11 dashes. A title longer than L gets no
        /// trailing dashes.
        /// </summary>
        private string getHeadertext(string title)
        {
            string dashes = "--------------------------------------------------------------------";
            if (dashes.Length < title.Length)
            {
                return dashes.Substring(0, 10) + " " + title;
            }
            else
            {
                return dashes.Substring(0, 10) + " " + title + " " + dashes.Substring(0, dashes.Length - title.Length);
            }
        }

        /// <summary>
        /// Stops the statistics worker first and joins its thread, then shuts down the socket
        /// listener, disposes the OIB client and finally disposes AdapterControl. Each step skips a
        /// member that start-up never created.
        /// </summary>
        private void ShutdownService()
        {
            if (statisticWorker != null) statisticWorker.RequestStop();
            if (statisticThread != null) statisticThread.Join();

            if (_socketAdapter != null) _socketAdapter.Shutdown();
            if (_oibClient != null) _oibClient.Dispose();

            if (_adapterControl != null) _adapterControl.Dispose();
        }

    }

    /// <summary>
    /// RunInstaller(true) marks this class as the installer that installation tools run for the
    /// assembly.
    /// </summary>
    [System.ComponentModel.RunInstaller(true)]
    public class WindowsServiceInstaller : Installer
    {
        public WindowsServiceInstaller()
        {
            var serviceProcessInstaller = new ServiceProcessInstaller();
            var serviceInstaller = new ServiceInstaller();

            //set the privileges
            serviceProcessInstaller.Account = ServiceAccount.LocalSystem;
            // LocalSystem needs no user name or password.
            serviceProcessInstaller.Username = null;
            serviceProcessInstaller.Password = null;

            serviceInstaller.DisplayName = "dalteNor OIB Proxy";
            // The service starts automatically with the system.
            serviceInstaller.StartType = ServiceStartMode.Automatic;

            //must be the same as what was set in Program's constructor
            serviceInstaller.ServiceName = "dalteNor OIB Proxy";

            Installers.Add(serviceProcessInstaller);
            Installers.Add(serviceInstaller);
        }

        /// <summary>
        /// Starts the service right after installation. A start failure does not fail the install;
        /// it is written to the Application event log under the service name as source, creating
        /// that source when it does not exist.
        /// </summary>
        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
            var controller = new ServiceController("dalteNor OIB Proxy");
            try
            {
                controller.Start();
            }
            catch (Exception e)
            {
                if (!EventLog.SourceExists("dalteNor OIB Proxy"))
                {
                    EventLog.CreateEventSource("dalteNor OIB Proxy", "Application");
                }
                EventLog.WriteEntry("dalteNor OIB Proxy", "@The service could not be started. Error: " + e.Message, EventLogEntryType.Error);
            }
        }

    }
}
