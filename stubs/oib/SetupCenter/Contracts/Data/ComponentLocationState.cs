// Stand-in for the bus SDK: Setup Center contract data, a placed packaging unit with its machine state.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class ComponentLocationState : PackagingUnitLocation
    {
        public int MachineControllerState { get; set; }
        public int ValidationStatus { get; set; }
    }
}
