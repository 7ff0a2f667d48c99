using System;

namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// The setup center configuration: lines, docking stations and version.
    /// </summary>
    public class Configuration
    {
        public DockingStationConfiguration dockingStationConfiguration { get; set; }
        public String hostName { get; set; }
        public LineConfiguration[] lineConfigurations { get; set; }
        public OnlineVerification onlineVerificationConfiguration { get; set; }
        public String productVersion { get; set; }
    }
}
