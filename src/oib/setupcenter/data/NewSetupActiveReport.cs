using System;

namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// A setup that became active on a station.
    /// </summary>
    public class NewSetupActiveReport
    {
        public String factoryLocation { get; set; }
        public String setupName { get; set; }
        public String stationName { get; set; }
        public DateTime timeStamp { get; set; }
    }
}
