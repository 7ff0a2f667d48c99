// Stand-in for the bus SDK: the Setup Center's pushed reports, received on the subscription's port between Start and Stop.
using System;
using System.Collections.Generic;
using Asm.As.Oib.StandIn;
using www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service;

namespace Asm.As.Oib.Client
{
    /// <summary>
    /// Sets up eight named routes on the subscription port. Each route pairs a message name with
    /// its request type, wraps an arriving request in the matching event args and raises that event
    /// with this object as sender. In this stub lineMachines is never read, and Dispose only stops
    /// the routes, as Stop does.
    /// </summary>
    public class OibSetupCenterEvents : IDisposable
    {
        private readonly EventRoutes _routes;

        public OibSetupCenterEvents(OibCoreSubscriptionParamters subscriptionParameters, IEnumerable<string> lineMachines)
        {
            _routes = new EventRoutes("OibSetupCenterEvents", subscriptionParameters.Port);
            _routes.Add("FeederPlaced", typeof(FeederPlacedReportRequest),
                r => EventRoutes.Raise(this, FeederPlaced, new FeederPlacedEventArgs((FeederPlacedReportRequest)r)));
            _routes.Add("FeederRemoved", typeof(FeederRemovedReportRequest),
                r => EventRoutes.Raise(this, FeederRemoved, new FeederRemovedEventArgs((FeederRemovedReportRequest)r)));
            _routes.Add("NewSetupActive", typeof(NewSetupActiveReportRequest),
                r => EventRoutes.Raise(this, NewSetupActive, new NewSetupActiveEventArgs((NewSetupActiveReportRequest)r)));
            _routes.Add("PackagingQuantityChanged", typeof(PackagingQuantityChangedReportRequest),
                r => EventRoutes.Raise(this, PackagingQuantityChanged, new PackagingQuantityChangedEventArgs((PackagingQuantityChangedReportRequest)r)));
            _routes.Add("SetupChanged", typeof(SetupChangedReportRequest),
                r => EventRoutes.Raise(this, SetupChanged, new SetupChangedEventArgs((SetupChangedReportRequest)r)));
            _routes.Add("PackagingUnitConsumed", typeof(PackagingUnitConsumedReportRequest),
                r => EventRoutes.Raise(this, PackagingUnitConsumed, new PackagingUnitConsumedEventArgs((PackagingUnitConsumedReportRequest)r)));
            _routes.Add("MaterialMoved", typeof(MaterialMovedReportRequest),
                r => EventRoutes.Raise(this, MaterialMoved, new MaterialMovedEventArgs((MaterialMovedReportRequest)r)));
            _routes.Add("SubscriptionHealthStatus", typeof(OibSubscriptionCheckResult),
                r => EventRoutes.Raise(this, SubscriptionHealthStatus, new OibServiceStatusEventArgs((OibSubscriptionCheckResult)r)));
        }

        public event EventHandler<FeederPlacedEventArgs> FeederPlaced;
        public event EventHandler<FeederRemovedEventArgs> FeederRemoved;
        public event EventHandler<NewSetupActiveEventArgs> NewSetupActive;
        public event EventHandler<PackagingQuantityChangedEventArgs> PackagingQuantityChanged;
        public event EventHandler<SetupChangedEventArgs> SetupChanged;
        public event EventHandler<PackagingUnitConsumedEventArgs> PackagingUnitConsumed;
        public event EventHandler<MaterialMovedEventArgs> MaterialMoved;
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
