using System;

namespace com.daltenor.oib.siplacepro.data
{
    /// <summary>
    /// A line and the full paths of its stations.
    /// </summary>
    public class Line
    {
        public String lineName { get; set; }
        public String[] stationInLine { get; set; }
    }
}
