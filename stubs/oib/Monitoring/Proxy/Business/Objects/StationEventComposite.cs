// Stand-in for the bus SDK: a station event with its state transitions (pushed as StationEvent).
using System;
using System.Collections.Generic;
using Asm.As.Oib.Monitoring.Proxy.Business.BaseClasses;
using Asm.As.Oib.Monitoring.Proxy.Business.Types;

namespace Asm.As.Oib.Monitoring.Proxy.Business.Objects
{
    public class StationEventComposite : StationBase
    {
        public Conveyor Conveyor { get; set; }
        public int ProcessingArea { get; set; }
        public ProcessingMode ProcessingMode { get; set; }
        public StationEventType StationEventType { get; set; }
        public List<StateTransition> StateTransitions { get; set; }
        public DateTime StationTime { get; set; }
        public SubConveyor SubConveyor { get; set; }
    }
}
