using System;

namespace com.daltenor.oib.monitoring.data
{
    /// <summary>
    /// A monitored line with its stations.
    /// </summary>
    public class Line : MonitoringData
    {
        public String fullPath { get; set; }
        public String name { get; set; }
        public Station[] stations { get; set; }
    }
}
