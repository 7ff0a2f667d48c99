/*
 * Plain property holder; gantry, head, nozzle and segment locate the error and default to 0.
 */
using System;

namespace com.daltenor.oib.monitoring.data
{
    /// <summary>
    /// A pickup error with its track entry.
    /// </summary>
    public class PickupError
    {
        public String errorDescription { get; set; }
        public String errorType { get; set; }
        public int gantry { get; set; }
        public int head { get; set; }
        public int nozzle { get; set; }
        public int segment { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so when unset it is DateTime.MinValue.
        /// </summary>
        public DateTime stationTime { get; set; }
        public TrackEntry trackEntry { get; set; }
    }
}
