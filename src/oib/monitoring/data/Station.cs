/*
 * Plain property holder for one station; every field except processingAreaCount is a string, null
 * until set.
 */
using System;

namespace com.daltenor.oib.monitoring.data
{
    /// <summary>
    /// A station as seen by monitoring or SiplacePro.
    /// </summary>
    public class Station
    {
        public String computerAddress { get; set; }
        /// <summary>
        /// The full path and the short name are both stored, for the station and for its line, as
        /// independent strings.
        /// </summary>
        public String stationFullPath { get; set; }
        public String lineFullPath { get; set; }
        public String lineName { get; set; }
        public String machineId { get; set; }
        public String stationName { get; set; }
        public int processingAreaCount { get; set; }
        public String softwareVersion { get; set; }
        public String text { get; set; }
        public String typeName { get; set; }
    }
}
