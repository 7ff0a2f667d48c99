// Stand-in for the bus SDK: a station's report of the boards it processed (pushed as BoardProcessed).
using System.Collections.Generic;
using Asm.As.Oib.Monitoring.Proxy.Business.BaseClasses;
using Asm.As.Oib.Monitoring.Proxy.Business.Types;

namespace Asm.As.Oib.Monitoring.Proxy.Business.Objects
{
    public class BoardProcessedData : StationBase
    {
        public ContentSummaryType ContentSummaryType { get; set; }
        public List<PickupError> PickupErrors { get; set; }
        public List<ProcessedBoard> ProcessedBoards { get; set; }
        public Recipe Recipe { get; set; }
        public List<StationEvent> StationEvents { get; set; }
        public List<UsedDetail> UsedDetails { get; set; }
    }
}
