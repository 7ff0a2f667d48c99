/*
 * Has the same three fields as the placed report; only the class differs, so the two events are
 * told apart by type.
 */
using System;

namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// Feeders removed from tables.
    /// </summary>
    public class FeederRemovedReport
    {
        public String factoryLocation { get; set; }
        public FeederLocation[] feederLocations { get; set; }
        public DateTime timeStamp { get; set; }
    }
}
