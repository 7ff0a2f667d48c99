using System;

namespace com.daltenor.oib.monitoring.data
{
    /// <summary>
    /// The monitoring configuration: host name and lines.
    /// </summary>
    public class Configuration
    {
        public String hostName { get; set; }
        public Line[] lines { get; set; }
    }
}
