// Stand-in for the bus SDK: the pushed traceability data, received on its port between Start and Stop.
using System;
using Asm.As.Oib.StandIn;
using Trc = www.siplace.com.OIB._2009._03.Traceability.Contracts.Data;

namespace Asm.As.Oib.Client
{
    /// <summary>
    /// Traceability data and pings go to the handler properties, and any unset handler answers
    /// false.
    /// </summary>
    public class OibTraceabilityEvents : IDisposable
    {
        private readonly EventRoutes _routes;

        public OibTraceabilityEvents(int port)
        {
            _routes = new EventRoutes("OibTraceabilityEvents", port);
            _routes.Add("TraceabilityData", typeof(Trc.TraceabilityData), r =>
            {
                var handler = TraceabilityData;
                return handler != null && handler((Trc.TraceabilityData)r);
            });
            _routes.Add("Ping", null, r =>
            {
                var ping = Ping;
                return ping != null && ping();
            });
        }

        public TraceabilityDataHandler TraceabilityData { get; set; }
        public Ping Ping { get; set; }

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
