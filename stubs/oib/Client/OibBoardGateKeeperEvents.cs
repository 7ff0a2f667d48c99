// Stand-in for the bus SDK: the board gatekeeper's requests, received on their port between Start and Stop and answered by the registered wrapper.
using System;
using Asm.As.Oib.Client.CustomExtensions;
using Asm.As.Oib.StandIn;

namespace Asm.As.Oib.Client
{
    public class OibBoardGateKeeperEvents : IDisposable
    {
        private readonly EventRoutes _routes;
        private VirtualInkspotHandlerWrapper _wrapper;

        public OibBoardGateKeeperEvents(int port)
        {
            _routes = new EventRoutes("OibBoardGateKeeperEvents", port);
            _routes.Add("Ping", null, r =>
            {
                var ping = Ping;
                return ping != null && ping();
            });
            _routes.Add("BoardRequest", typeof(VirtualInkspotHandlerBoardRequest), r =>
            {
                var wrapper = _wrapper;
                if (wrapper == null)
                {
                    Console.WriteLine("OibBoardGateKeeperEvents: BoardRequest without a registered VirtualInkspotHandlerWrapper");
                    return null;
                }
                return wrapper.Answer((VirtualInkspotHandlerBoardRequest)r ?? new VirtualInkspotHandlerBoardRequest());
            });
        }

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

        internal void Register(VirtualInkspotHandlerWrapper wrapper)
        {
            _wrapper = wrapper;
        }
    }
}
