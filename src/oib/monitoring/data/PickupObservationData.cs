using System;

namespace com.daltenor.oib.monitoring.data
{
    /// <summary>
    /// Pickup errors and used details of a station over a period.
    /// </summary>
    public class PickupObservationData : MonitoringData
    {
        public DateTime periodEnd { get; set; }
        public DateTime periodStart { get; set; }
        public PickupError[] pickupErrors { get; set; }
        public Station station { get; set; }
        public UsedDetail[] usedDetails { get; set; }
    }
}
