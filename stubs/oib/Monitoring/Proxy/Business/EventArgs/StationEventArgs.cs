// Stand-in for the bus SDK: the arguments of the monitoring StationEvent event.
using Asm.As.Oib.Monitoring.Proxy.Business.Objects;

namespace Asm.As.Oib.Monitoring.Proxy.Business.EventArgs
{
    public class StationEventArgs : global::System.EventArgs
    {
        public StationEventArgs()
        {
        }

        public StationEventArgs(StationEventComposite stationEventComposite)
        {
            StationEventComposite = stationEventComposite;
        }

        public StationEventComposite StationEventComposite { get; set; }
    }
}
