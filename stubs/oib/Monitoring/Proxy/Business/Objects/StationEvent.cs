// Stand-in for the bus SDK: one station event inside a board-processed record.
using System;
using Asm.As.Oib.Monitoring.Proxy.Business.Types;

namespace Asm.As.Oib.Monitoring.Proxy.Business.Objects
{
    public class StationEvent
    {
        public Conveyor Conveyor { get; set; }
        public int ProcessingArea { get; set; }
        public ProcessingMode ProcessingMode { get; set; }
        public StationEventType StationEventType { get; set; }
        public DateTime StationTime { get; set; }
        public SubConveyor SubConveyor { get; set; }
    }
}
