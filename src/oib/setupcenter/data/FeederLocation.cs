using System;

namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// A feeder on a table.
    /// </summary>
    public class FeederLocation : TableLocation
    {
        public String feederId { get; set; }
        public String feederType { get; set; }
        public int track { get; set; }
    }
}
