// Stand-in for the bus SDK: Setup Center contract data, a line and its machines.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class LineConfiguration
    {
        public string LineName { get; set; }
        public MachineLocator[] Machines { get; set; }
    }
}
