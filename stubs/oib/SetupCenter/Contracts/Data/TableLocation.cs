// Stand-in for the bus SDK: Setup Center contract data, a table on a machine or docking station.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class TableLocation
    {
        public string Device { get; set; }
        public DockingStation DockingStation { get; set; }
        public int Location { get; set; }
        public MachineLocator Machine { get; set; }
        public string TableId { get; set; }
        public int TableState { get; set; }
    }
}
