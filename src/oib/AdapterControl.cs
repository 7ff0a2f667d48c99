/*
 * Keeps this adapter's receivers and the connection parameters of one DataInterface peer, and
 * opens named full-duplex event channels to that peer. setInterfaceHost has to run first: it
 * stores the peer's host and port, opens a control channel, registers this machine's own address
 * (worked out in the constructor) and sends version information. GetDataInterfaceConnection gives
 * each channel a unique numbered name, connects a TcpClient and records the channel in
 * openClientChannels under the static _locker. A connection state change later closes the channel
 * and removes it from that map. DataInterfaceShutdown clears the peer parameters, so later channel
 * requests throw until setInterfaceHost is called again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Configuration;
using com.daltenor.mes.domain;
using com.daltenor.mes.proxy;
using com.daltenor.mes.proxy.sockets;
using System.Net;
using System.Net.Sockets;
using Daltenor.Oib;

namespace com.daltenor.oib
{
    /// <summary>
    /// Receivers are injected through properties and any of them may be left null; the start/stop
    /// helpers and Dispose check for null before using a receiver.
    /// </summary>
    public class AdapterControl : IAdapterControl, IDisposable
    {
        /// <summary>
        /// Returned by isSetupStation(); nothing in this class assigns it, so callers outside set
        /// it.
        /// </summary>
        public bool _isSetupStation;

        private SetupCenterReceiver _setupCenterReceiver;
        public SetupCenterReceiver SetupCenterReceiver
        {
            get { return _setupCenterReceiver; }
            set { _setupCenterReceiver = value; }
        }

        private SetupCenterExternalControlReceiver _setupCenterExternalControlReceiver;
        public SetupCenterExternalControlReceiver SetupCenterExternalControlReceiver
        {
            get { return _setupCenterExternalControlReceiver; }
            set { _setupCenterExternalControlReceiver = value; }
        }

        private MonitoringReceiver _monitoringReceiver;
        public MonitoringReceiver MonitoringReceiver
        {
            get { return _monitoringReceiver; }
            set { _monitoringReceiver = value; }
        }

        private TraceabilityReceiver _traceReceiver;
        public TraceabilityReceiver TraceReceiver
        {
            get { return _traceReceiver; }
            set { _traceReceiver = value; }
        }

        private SpiReceiver _spiReceiver;
        public SpiReceiver SpiReceiver
        {
            get { return _spiReceiver; }
            set { _spiReceiver = value; }
        }

        private ChangeoverReceiver _changeoverReceiver;
        public ChangeoverReceiver ChangeoverReceiver
        {
            get { return _changeoverReceiver; }
            set { _changeoverReceiver = value; }
        }

        /// <summary>
        /// Read in setInterfaceHost to fetch the proxy versions, so it must be set before that
        /// method runs.
        /// </summary>
        private Asm.As.Oib.Client.OibClient _oibClient;
        public Asm.As.Oib.Client.OibClient OibClient
        {
            get { return _oibClient; }
            set { _oibClient = value; }
        }

        private BoardGateKeeperReceiver _boardGateKeeperReceiver;
        public BoardGateKeeperReceiver BoardGateKeeperReceiver
        {
            get { return _boardGateKeeperReceiver; }
            set { _boardGateKeeperReceiver = value; }
        }

        /// <summary>
        /// Copied first into the version list in setInterfaceHost; if it is null there, the foreach
        /// throws and the call fails.
        /// </summary>
        private List<KeyValue> _productVersions;
        public List<KeyValue> productVersions
        {
            get { return _productVersions; }
            set { _productVersions = value; }
        }

        /// <summary>
        /// Open channels keyed by their numbered name, such as "interfaceControlChannel#3";
        /// GetDataInterfaceConnection adds entries and closeChannel removes them.
        /// </summary>
        private Dictionary<String, IhapEventChannel> openClientChannels = new Dictionary<String, IhapEventChannel>();

        /// <summary>
        /// Holds the last suffix handed out for each base channel name.
        /// </summary>
        private Dictionary<String, int> channelNameCounter = new Dictionary<String, int>();

        /// <summary>
        /// Static, so one lock is shared by every instance; it guards both dictionaries above.
        /// </summary>
        private static readonly object _locker = new object();

        //DataInterface connection parameter
        private int _port = 0;
        /// <summary>
        /// Peer parameters: setInterfaceHost sets them and DataInterfaceShutdown clears them, and
        /// an empty string means "not configured".
        /// </summary>
        private String _ipAddress = "";
        private String _hostName = "";
        private String _canonicalHostName = "";
        //own connection parameter
        private int _own_daltenor_oib_adapter_port = 0;
        /// <summary>
        /// This machine's own values, sent to the peer through RegisterAdapter.
        /// </summary>
        private String _own_ip_address = "";
        private String _own_host_name = "";
        private String _own_canonical_host_name = "";

        /// <summary>
        /// Reads the listen port and works out this machine's own address for the registration sent
        /// in setInterfaceHost. Any failure is logged and leaves the remaining own values empty or 0.
        /// </summary>
        public AdapterControl()
        {
            AppSettingsReader appSettingsReader = new AppSettingsReader();
            try
            {
                //Notwendige Parameter
                _own_daltenor_oib_adapter_port = (int)appSettingsReader.GetValue("ListenPort", typeof(Int32));
                _own_host_name = Environment.MachineName;
                // Resolve the DNS name of the machine the adapter is running on
                IPHostEntry host = Dns.GetHostEntry(_own_host_name);
                _own_canonical_host_name = host.HostName;
                // Determine the first IPv4 address of the machine the adapter is running on
                IPAddress[] addressList = Dns.GetHostAddresses(_own_host_name);
                // The first address is the fallback when no IPv4 address exists; if the list is
                // empty, the index throws and the catch below logs it.
                IPAddress ipAddr = addressList[0];
                foreach (IPAddress ipAddress in addressList)
                {
                    // Compares enum names as strings, so a match means the address family is
                    // InterNetwork (IPv4); the first such address wins.
                    if (ipAddress.AddressFamily.ToString() == "" + AddressFamily.InterNetwork)
                    {
                        ipAddr = ipAddress;
                        break;
                    }
                }
                LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, ipAddr.ToString());
                _own_ip_address = ipAddr.ToString();
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "ADAPTER: own connection parameter unknown", e);
            }
        }

        public IhapEventChannel GetDataInterfaceConnection(String channelName)
        {
            // Only the three strings are checked, not the port; they are empty before
            // setInterfaceHost and again after DataInterfaceShutdown.
            if (_ipAddress.Equals("") || _hostName.Equals("") || _canonicalHostName.Equals(""))
            {
                LogHandler.log("dalteNor-OIB", System.Diagnostics.TraceEventType.Critical, "ADAPTER: communication parameter unknown:\n" +
                    "DataInterface IP Address = " + _ipAddress + "\n" +
                    "DataInterface Host Name = " + _hostName + "\n" +
                    "DataInterface Canonical Host Name = " + _canonicalHostName + "\n");

                throw new Exception("dalteNor.OIB.Adapter is not configured properly");
            }

            String _channelName = "";
            int counter = 0;
            lock (_locker)
            {
                // Example: the first request for "x" stores 0 and yields "x#0", the next yields
                // "x#1"; after 100000 the counter wraps to 1, so "#0" is used only once.
                if (channelNameCounter.ContainsKey(channelName))
                {
                    counter = channelNameCounter[channelName];
                    counter++;
                    if (counter > 100000)
                        counter = 1;
                    channelNameCounter.Remove(channelName);
                    channelNameCounter.Add(channelName, counter);
                }
                else
                {
                    channelNameCounter.Add(channelName, counter);
                }
                // The numbered name is built inside the lock, so two concurrent callers with the
                // same base name get different suffixes.
                _channelName = channelName + "#" + counter;
            }

            //neuer client connect
            // initiate connection to server
            TcpClient _clientSocket = new TcpClient(_canonicalHostName, _port);

            // create a producer endpoint of this full duplex channel
            IhapEventChannel channelProducer = new IhapEventChannel(_clientSocket, _channelName);

            if (channelProducer == null)
            {
                LogHandler.log("dalteNor-OIB", System.Diagnostics.TraceEventType.Error, "ADAPTER: iHapEventChannel not created");
                throw new Exception("ADAPTER: iHapEventChannel not created");
            }

            LogHandler.log("dalteNor-OIB", System.Diagnostics.TraceEventType.Verbose, "ADAPTER: before adding " + _channelName);
            lock (_locker)
            {
                // After the counter wraps, a name can repeat; the newer channel replaces the older
                // map entry, so there is at most one entry per numbered name.
                if (openClientChannels.ContainsKey(_channelName))
                {
                    openClientChannels.Remove(_channelName);
                }
                openClientChannels.Add(_channelName, channelProducer);
            }
            LogHandler.log("dalteNor-OIB", System.Diagnostics.TraceEventType.Verbose, "ADAPTER: " + _channelName + " added");

            // closeChannel uses this property as the key when it removes the channel from
            // openClientChannels.
            channelProducer.channelName = _channelName;

            // register for connection state changes
            channelProducer.connectionStateChangeListener += new PropertyChangeListener(iHapEventChannel_connectionStateChangeListener);

            // Calls on this proxy are sent over the channel as OIBEvents messages.
            OIBEvents eventHandler = (OIBEvents)channelProducer.GetTransparentProxy();
            if (eventHandler == null)
            {
                LogHandler.log("dalteNor-OIB", System.Diagnostics.TraceEventType.Error, "ADAPTER: iHapEventChannel.transparentProxy not created");
                throw new Exception("ADAPTER: iHapEventChannel.transparentProxy not created");
            }
            try
            {
                // The channel name is sent before startup so the peer can identify the channel.
                eventHandler.setChannelName(_channelName);
                eventHandler.startup();
            }
            catch (Exception)
            {
                // closes the socket and, through the state-change listener, drops the map entry
                closeHandler(eventHandler);
                // The original exception reaches the caller, who gets no channel.
                throw;
            }
            return channelProducer;
        }

        public void startMonitoringReceiver()
        {
            genericStart("Monitoring Receiver", MonitoringReceiver);
        }

        public void stopMonitoringReceiver()
        {
            genericStop("Monitoring Receiver", MonitoringReceiver);
        }

        public void startSetupCenterNotifyReceiver()
        {
            genericStart("SetupCenterReceiver", SetupCenterReceiver);
            genericStart("SetupCenterExternalControlReceiver", SetupCenterExternalControlReceiver);
        }

        public void stopSetupCenterNotifyReceiver()
        {
            genericStop("SetupCenterReceiver", SetupCenterReceiver);
            genericStop("SetupCenterExternalControlReceiver", SetupCenterExternalControlReceiver);
        }


        public void startTraceReceiver()
        {
            genericStart("TraceReceiver", TraceReceiver);
        }

        public void stopTraceReceiver()
        {
            genericStop("TraceReceiver", TraceReceiver);
        }

        public void startBoardGateKeeper()
        {
            genericStart("BoardGateKeeperReceiver", BoardGateKeeperReceiver);
        }

        public void stopBoardGateKeeper()
        {
            genericStop("BoardGateKeeperReceiver", BoardGateKeeperReceiver);
        }

        /// <summary>
        /// Always returns true; it is a liveness check that only logs.
        /// </summary>
        public Boolean ping()
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "ADAPTER: ping");
            return true;
        }

        public Boolean isSetupStation()
        {
            LogHandler.log("dalteNor-OIB", System.Diagnostics.TraceEventType.Verbose, "ADAPTER: isSetupStation()");
            return _isSetupStation;
        }

        /// <summary>
        /// A second call with the same host values is accepted and opens a fresh registration
        /// channel each time.
        /// </summary>
        public void setInterfaceHost(int port, String ipAddress, String canonicalHostName, String hostName)
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "ADAPTER: setInterfaceHost() called");
            LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "ADAPTER: set DataInterface port: " + port);
            LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "ADAPTER: set DataInterface ipAddress: " + ipAddress);
            LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "ADAPTER: set DataInterface canonical hostname : " + canonicalHostName);
            LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "ADAPTER: set DataInterface hostname : " + hostName);

            // Once configured, only host name, IP address and canonical name are compared; if any
            // of them differs, the call is logged and ignored, while a call with a different port
            // alone goes through and overwrites _port.
            if (_port != 0 && !_hostName.Equals(""))
            {
                if (!_hostName.Equals(hostName) || !_ipAddress.Equals(ipAddress) || !_canonicalHostName.Equals(canonicalHostName))
                {
                    LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "ADAPTER: current port: " + _port + ": new port :" + port);
                    LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "ADAPTER: current ipAddress: " + _ipAddress + ": new ipAddress :" + ipAddress);
                    LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "ADAPTER: current canonical hostname : " + _canonicalHostName + ": new canonical hostname : " + canonicalHostName);
                    LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "ADAPTER: current hostname : " + _hostName + ": new hostname:" + hostName);
                    LogHandler.log("dalteNor-OIB", TraceEventType.Warning, "ADAPTER: changing DataInterface communication parameter not allowed and not changed");
                    return;
                }
            }

            // The fields are stored before the channel is opened, because
            // GetDataInterfaceConnection reads them and throws while they are empty.
            _port = port;
            _ipAddress = ipAddress;
            _hostName = hostName;
            _canonicalHostName = canonicalHostName;

            OIBEvents eventHandler = null;
            try
            {
                // Each call gets a new numbered name, for example "interfaceControlChannel#0" and
                // then "interfaceControlChannel#1".
                IhapEventChannel channelProducer = this.GetDataInterfaceConnection("interfaceControlChannel");
                eventHandler = (OIBEvents)channelProducer.GetTransparentProxy();
                eventHandler.RegisterAdapter(_own_daltenor_oib_adapter_port, _own_ip_address, _own_canonical_host_name, _own_host_name);
                // Throws if OibClient is null; the catch below closes the channel and reports the
                // failure, and the registration already sent stands.
                List<KeyValuePair<string, string>> proxyVersions = OibClient.GetOibProxyVersions();
                List<KeyValue> versions = new List<KeyValue>();
                // Product versions come first, then the proxy versions, keeping the order of each
                // list.
                foreach (KeyValue entry in productVersions)
                {
                    versions.Add(entry);
                }
                foreach (KeyValuePair<string, string> entry in proxyVersions)
                {
                    // The "AsmApi" entry from the proxy list is left out of the versions sent.
                    if (entry.Key.Equals("AsmApi"))
                        continue;
                    versions.Add(new KeyValue() { key = entry.Key, value = entry.Value });
                }
                eventHandler.setVersionInfo(versions.ToArray());
                // On success the control channel is closed right after the version info is sent.
                closeHandler(eventHandler);
            }
            catch (Exception e)
            {
                LogHandler.log("dalteNor-OIB", System.Diagnostics.TraceEventType.Error, "ADAPTER: setInterfaceHost() call failed", e);
                // eventHandler is still null when the failure comes from
                // GetDataInterfaceConnection, which handles its own cleanup, so there is nothing
                // to close here.
                if (eventHandler != null)
                {
                    closeHandler(eventHandler);
                }
                // The peer parameters stay stored even though the call failed, so a retry with
                // different host values is refused by the check above.
                throw;
            }
        }

        /// <summary>
        /// Part of IAdapterControl; here it only logs the name and stores nothing.
        /// </summary>
        public void setChannelName(string channelName)
        {
            LogHandler.log("dalteNor-OIB", System.Diagnostics.TraceEventType.Verbose, "ADAPTER: setting channel name(" + channelName + ")");
        }

        /// <summary>
        /// Removing a name that is not in the map is a no-op, so closing a channel twice only
        /// repeats the shutdown call.
        /// </summary>
        internal void closeChannel(IhapEventChannel eventChannel)
        {
            lock (_locker)
            {
                openClientChannels.Remove(eventChannel.channelName);
                eventChannel.shutdown();
            }
        }

        /// <summary>
        /// Shuts down the proxy's sink; other cleanup depends on what the channel does after
        /// shutdown.
        /// </summary>
        internal void closeHandler(OIBEvents eventHandler)
        {
            //close sink
            eventHandler.shutdown();
        }

        /// <summary>
        /// Every state change message is treated as the end of the channel: it is removed from the
        /// map and shut down, whatever the message says.
        /// </summary>
        internal void iHapEventChannel_connectionStateChangeListener(Object source, string channelName, string message)
        {
            LogHandler.log("dalteNor-OIB", System.Diagnostics.TraceEventType.Verbose, "ADAPTER: " + channelName + " " + message);

            IhapEventChannel eventChannel = (IhapEventChannel)source;
            //close stream and sink
            closeChannel(eventChannel);

            // The count is read after closeChannel has released the lock, so it is only a snapshot
            // for the log.
            if (openClientChannels.Count > 0)
            {
                LogHandler.log("dalteNor-OIB", System.Diagnostics.TraceEventType.Verbose, "shutdown " + openClientChannels.Count + " remaining open connections from dalteNor.OIB.Adpater to DataInterface");
            }
            else
            {
                LogHandler.log("dalteNor-OIB", System.Diagnostics.TraceEventType.Verbose, "no remaining open connections from dalteNor.OIB.Adpater to DataInterface");
            }
        }


        /// <summary>
        /// Has the same parameter shape as the state change listener. After it runs, _port is 0, so
        /// the next setInterfaceHost call is accepted with any host values.
        /// </summary>
        public void DataInterfaceShutdown(Object sender, String channelName, String message)
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, channelName + " disconnected");

            _port = 0;
            _ipAddress = "";
            _canonicalHostName = "";
            _hostName = "";

            // Open channels are only counted here, not closed.
            if (openClientChannels.Count > 0)
            {
                LogHandler.log("dalteNor-OIB", System.Diagnostics.TraceEventType.Verbose, "shutdown " + openClientChannels.Count + " remaining open connections from dalteNor.OIB.Adpater to DataInterface");
            }
            else
            {
                LogHandler.log("dalteNor-OIB", System.Diagnostics.TraceEventType.Verbose, "no remaining open connections from dalteNor.OIB.Adpater to DataInterface");
            }

            // Only the monitoring and setup center receivers are stopped; the trace and board
            // gatekeeper receivers keep running.
            stopMonitoringReceiver();
            stopSetupCenterNotifyReceiver();
        }

        /// <summary>
        /// A null service is logged and skipped, so stop calls for receivers that were never
        /// injected do nothing.
        /// </summary>
        protected void genericStop(String serviceName, IReceiver service)
        {
            if (service == null)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "ADAPTER: " + serviceName + " will not be stopped because it was not initialized");
                return;
            }
            LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "ADAPTER: Stop " + serviceName);
            service.Stop();
        }

        /// <summary>
        /// Public, unlike genericStop; a null service is logged and skipped.
        /// </summary>
        public void genericStart(String serviceName, IReceiver service)
        {
            if (service == null)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "ADAPTER: " + serviceName + " will not be started because it was not initialized");
                return;
            }
            LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "ADAPTER: Start " + serviceName);
            service.Start();
        }

        /// <summary>
        /// Disposes each non-null receiver in a fixed order; the peer parameters and open channels
        /// are left as they are.
        /// </summary>
        public void Dispose()
        {
            if (SetupCenterReceiver != null)
                SetupCenterReceiver.Dispose();
            if (SetupCenterExternalControlReceiver != null)
                SetupCenterExternalControlReceiver.Dispose();
            if (MonitoringReceiver != null)
                MonitoringReceiver.Dispose();
            if (TraceReceiver != null)
                TraceReceiver.Dispose();
            if (SpiReceiver != null)
                SpiReceiver.Dispose();
            if (BoardGateKeeperReceiver != null)
                BoardGateKeeperReceiver.Dispose();
        }
    }
}
