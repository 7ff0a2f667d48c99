// Stand-in for the bus SDK: Setup Center contract data, the configured docking stations.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class DockingStationConfiguration
    {
        public DockingStation[] DockingStations { get; set; }
    }
}
