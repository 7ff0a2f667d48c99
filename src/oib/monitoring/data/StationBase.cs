using System;

namespace com.daltenor.oib.monitoring.data
{
    /// <summary>
    /// Monitoring data that belongs to a station.
    /// </summary>
    public class StationBase : MonitoringData
    {
        public String completionStatusType { get; set; }
        public Station station { get; set; }
    }
}
