using System;

namespace com.daltenor.oib.monitoring.data
{
    /// <summary>
    /// A board-processed message with its boards, events, errors and recipe.
    /// </summary>
    public class BoardProcessedData : StationBase
    {
        public String contentSummaryType { get; set; }
        public PickupError[] pickupErrors { get; set; }
        public ProcessedBoard[] processedBoards { get; set; }
        public Recipe recipe { get; set; }
        public StationEvent[] stationEvents { get; set; }
        public UsedDetail[] usedDetails { get; set; }
    }
}
