// Stand-in for the bus SDK: a conveyor and processing area of a station.
using Asm.As.Oib.Monitoring.Proxy.Business.Types;

namespace Asm.As.Oib.Monitoring.Proxy.Business.Objects
{
    public class ProcessingLocationAddress
    {
        public Conveyor Conveyor { get; set; }
        public int ProcessingArea { get; set; }
        public SubConveyor SubConveyor { get; set; }
    }
}
