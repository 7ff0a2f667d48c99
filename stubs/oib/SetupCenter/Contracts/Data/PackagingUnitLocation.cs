// Stand-in for the bus SDK: Setup Center contract data, a packaging unit at a component location.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class PackagingUnitLocation
    {
        public ComponentLocation ComponentLocation { get; set; }
        public PackagingUnit PackagingUnit { get; set; }
    }
}
