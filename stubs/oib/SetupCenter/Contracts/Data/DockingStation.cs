// Stand-in for the bus SDK: Setup Center contract data, a docking station.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class DockingStation
    {
        public string DockingStationId { get; set; }
    }
}
