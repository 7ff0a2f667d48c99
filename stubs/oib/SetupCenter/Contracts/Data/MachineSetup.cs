// Stand-in for the bus SDK: Setup Center contract data, the actual setup of one machine.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class MachineSetup
    {
        public MachineLocator MachineLocator { get; set; }
        public Table[] Tables { get; set; }
    }
}
