// Stand-in for the bus SDK: the client of the bus server; loads the line model and hands out the accesses and events objects.
using System;
using System.Collections.Generic;
using System.IO;
using Asm.As.Oib.StandIn;

namespace Asm.As.Oib.Client
{
    public class OibClient : IDisposable
    {
        private readonly string _lineFullPath;
        private readonly List<IDisposable> _eventsObjects = new List<IDisposable>();

        public OibClient(string applicationName, string clientName, string oibCoreHostName, string lineFullPath)
        {
            _lineFullPath = lineFullPath;
            LineModel.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "oib-line.xml"));
            Console.WriteLine("OibClient: line model loaded for '" + lineFullPath + "' (core host '" + oibCoreHostName + "')");
        }

        public string LineFullPath
        {
            get { return _lineFullPath; }
        }

        public OibSetupCenterAccess GetOibSetupCenterAccess()
        {
            return new OibSetupCenterAccess();
        }

        public OibSetupCenterEvents GetOibSetupCenterEvents(OibCoreSubscriptionParamters subscriptionParameters, IEnumerable<string> lineMachines)
        {
            return Keep(new OibSetupCenterEvents(subscriptionParameters, lineMachines));
        }

        public OibSetupCenterExternalControlEvents GetOibSetupCenterExternalControlEvents(int port, PortsharingMode portsharingMode)
        {
            return Keep(new OibSetupCenterExternalControlEvents(port));
        }

        public OibDisplayServiceAccess GetOibDisplayServiceAccess(int port, PortsharingMode portsharingMode)
        {
            return new OibDisplayServiceAccess();
        }

        public OibSpiAccess GetOibSpiAccess(int port, PortsharingMode portsharingMode)
        {
            return new OibSpiAccess(port);
        }

        public OibSpiEvents GetOibSpiEvents(OibSpiAccess oibSpiAccess)
        {
            return Keep(new OibSpiEvents(oibSpiAccess));
        }

        public OibMonitoringEvents GetOibMonitoringEvents(OibCoreSubscriptionParamters subscriptionParameters)
        {
            return Keep(new OibMonitoringEvents(subscriptionParameters));
        }

        public OibLineControlAccess GetOibLineControlAccess()
        {
            return new OibLineControlAccess();
        }

        public OibTraceabilityEvents GetOibTraceabilityEvents(int port, PortsharingMode portsharingMode)
        {
            return Keep(new OibTraceabilityEvents(port));
        }

        public OibBoardGateKeeperEvents GetOibBoardGateKeeperEvents(int port, PortsharingMode portsharingMode)
        {
            return Keep(new OibBoardGateKeeperEvents(port));
        }

        public ServiceLocatorClient GetSeriviceLocatorClient()
        {
            return new ServiceLocatorClient();
        }

        public List<KeyValuePair<string, string>> GetOibProxyVersions()
        {
            var versions = new List<KeyValuePair<string, string>>();
            foreach (var version in LineModel.Current.ProxyVersions ?? new ProxyVersion[0])
            {
                versions.Add(new KeyValuePair<string, string>(version.Key, version.Value));
            }
            return versions;
        }

        /// <summary>
        /// Stops every events object handed out, which closes their ports.
        /// </summary>
        public void Dispose()
        {
            lock (_eventsObjects)
            {
                foreach (var eventsObject in _eventsObjects)
                {
                    eventsObject.Dispose();
                }
                _eventsObjects.Clear();
            }
        }

        private T Keep<T>(T eventsObject) where T : IDisposable
        {
            lock (_eventsObjects)
            {
                _eventsObjects.Add(eventsObject);
            }
            return eventsObject;
        }
    }
}
