// Stand-in for the bus SDK: Setup Center contract data, the Setup Center configuration.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class Configuration
    {
        public DockingStationConfiguration DockingStationConfiguration { get; set; }
        public string HostName { get; set; }
        public LineConfiguration[] LineConfigurations { get; set; }
        public OnlineVerification OnlineVerificationConfiguration { get; set; }
        public string ProductVersion { get; set; }
    }
}
