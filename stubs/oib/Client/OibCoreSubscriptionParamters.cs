// Stand-in for the bus SDK: the parameters of an event subscription (the port the events are pushed to).
using System;

namespace Asm.As.Oib.Client
{
    public class OibCoreSubscriptionParamters
    {
        public OibCoreSubscriptionParamters(SubscriptionType subscriptionType, int port, TimeSpan checkInterval, PortsharingMode portsharingMode)
        {
            Port = port;
        }

        internal int Port { get; private set; }
    }
}
