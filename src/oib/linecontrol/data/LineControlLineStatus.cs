using System;

namespace com.daltenor.oib.linecontrol.data
{
    /// <summary>
    /// The line control status of a line and its stations.
    /// </summary>
    public class LineControlLineStatus
    {
        public String line { get; set; }
        public String lineControlServerHostName { get; set; }
        public String productionSchedule { get; set; }
        public LineControlStationStatus[] lineControlStationStati { get; set; }
    }
}
