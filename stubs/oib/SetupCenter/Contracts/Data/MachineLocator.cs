// Stand-in for the bus SDK: Setup Center contract data, identifies a machine of a line.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class MachineLocator
    {
        public string LineName { get; set; }
        public string MachineId { get; set; }
        public string MachineName { get; set; }
        public string MachineType { get; set; }
    }
}
