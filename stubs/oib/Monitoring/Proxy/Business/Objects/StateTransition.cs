// Stand-in for the bus SDK: a state a station's processing area passed into.
using Asm.As.Oib.Monitoring.Proxy.Business.Types;

namespace Asm.As.Oib.Monitoring.Proxy.Business.Objects
{
    public class StateTransition
    {
        public int ProcessingArea { get; set; }
        public StationState StationState { get; set; }
    }
}
