using System;

namespace com.daltenor.oib.monitoring.data
{
    /// <summary>
    /// One station event inside a board-processed message.
    /// </summary>
    public class StationEvent
    {
        public String conveyor { get; set; }
        public int processingArea { get; set; }
        public String processingMode { get; set; }
        public String stationEventType { get; set; }
        public DateTime stationTime { get; set; }
        public String subConveyor { get; set; }
    }
}
