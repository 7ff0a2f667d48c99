/*
 * Plain report holder: a factory location, the affected feeder locations as an array, and a
 * timestamp.
 */
using System;

namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// Feeders placed on tables.
    /// </summary>
    public class FeederPlacedReport
    {
        public String factoryLocation { get; set; }
        public FeederLocation[] feederLocations { get; set; }
        public DateTime timeStamp { get; set; }
    }
}
