// Stand-in for the bus SDK: the pushed monitoring events, received on the subscription's port between Start and Stop.
using System;
using Asm.As.Oib.Monitoring.Proxy.Business.EventArgs;
using Asm.As.Oib.Monitoring.Proxy.Business.Objects;
using Asm.As.Oib.StandIn;

namespace Asm.As.Oib.Client
{
    public class OibMonitoringEvents : IDisposable
    {
        private readonly EventRoutes _routes;

        public OibMonitoringEvents(OibCoreSubscriptionParamters subscriptionParameters)
        {
            _routes = new EventRoutes("OibMonitoringEvents", subscriptionParameters.Port);
            _routes.Add("BoardProcessed", typeof(BoardProcessedData),
                r => EventRoutes.Raise(this, BoardProcessed, new BoardProcessedEventArgs((BoardProcessedData)r)));
            _routes.Add("StationEvent", typeof(StationEventComposite),
                r => EventRoutes.Raise(this, StationEvent, new StationEventArgs((StationEventComposite)r)));
            _routes.Add("SubscriptionHealthStatus", typeof(OibSubscriptionCheckResult),
                r => EventRoutes.Raise(this, SubscriptionHealthStatus, new OibServiceStatusEventArgs((OibSubscriptionCheckResult)r)));
        }

        public event EventHandler<BoardProcessedEventArgs> BoardProcessed;
        public event EventHandler<StationEventArgs> StationEvent;
        public event EventHandler<OibServiceStatusEventArgs> SubscriptionHealthStatus;

        public void Start()
        {
            _routes.Start();
        }

        public void Stop()
        {
            _routes.Stop();
        }

        public void Dispose()
        {
            _routes.Stop();
        }
    }
}
