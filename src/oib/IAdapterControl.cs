/*
 * Interfaces for an adapter connection. IAdapterControl starts and stops the individual receivers
 * and reports host and setup-station details, while IAdapterNotify carries queue, registration,
 * version and lifecycle notifications.
 */
using System;
using System.ServiceModel;
using com.daltenor.oib;
using com.daltenor.mes.domain;

namespace com.daltenor.oib {
    public interface IAdapterControl {
        //Configuration
        void startSetupCenterNotifyReceiver();
        void stopSetupCenterNotifyReceiver();
        void startMonitoringReceiver();
        void stopMonitoringReceiver();
        void startTraceReceiver();
        void stopTraceReceiver();
        void startBoardGateKeeper();
        void stopBoardGateKeeper();

        bool ping();
        bool isSetupStation();
        void setInterfaceHost(int port, string ipAddress, string canonicalHostName, string hostName);
        void setChannelName(String channelName);
    }

    public interface IAdapterNotify {
        void MessageQueueRestartet(String queueEndpoint);
        void SendQueueInfo(QueueInfo queueInfo);
        void RegisterAdapter(int port, string ipAddress, string canonicalHostName, string hostName);
        /// <summary>
        /// When invoked through IhapEventChannel, shutdown and startup are handled by the channel
        /// itself and never sent over the socket.
        /// </summary>
        void shutdown();
        void setChannelName(String channelName);
        void startup();
        void setVersionInfo(KeyValue[] keyValueArray);
    }
}
