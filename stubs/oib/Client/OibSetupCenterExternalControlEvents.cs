// Stand-in for the bus SDK: the Setup Center's external control requests, received on their port between Start and Stop.
using System;
using www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data;
using Asm.As.Oib.StandIn;

namespace Asm.As.Oib.Client
{
    /// <summary>
    /// Each request is answered by the handler property of the same name. If no handler is set, the
    /// packaging unit requests get an empty ExternalControlResult array and Ping gets false.
    /// </summary>
    public class OibSetupCenterExternalControlEvents : IDisposable
    {
        private readonly EventRoutes _routes;

        public OibSetupCenterExternalControlEvents(int port)
        {
            _routes = new EventRoutes("OibSetupCenterExternalControlEvents", port);
            _routes.Add("GetPackagingUnitControlStatus", typeof(PackagingUnitLocation[]),
                r => Ask(GetPackagingUnitControlStatus, (PackagingUnitLocation[])r));
            _routes.Add("GetNewPackagingUnitData", typeof(PackagingUnitLocation[]),
                r => Ask(GetNewPackagingUnitData, (PackagingUnitLocation[])r));
            _routes.Add("Ping", null, r =>
            {
                var ping = Ping;
                return ping != null && ping();
            });
        }

        public Ping Ping { get; set; }
        public ExternalControlRequestHandler GetNewPackagingUnitData { get; set; }
        public ExternalControlRequestHandler GetPackagingUnitControlStatus { get; set; }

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

        private static object Ask(ExternalControlRequestHandler handler, PackagingUnitLocation[] packagingUnitLocations)
        {
            return handler != null ? handler(packagingUnitLocations) : new ExternalControlResult[0];
        }
    }
}
