// Stand-in for the bus SDK: Setup Center contract data, the answer of a packaging unit call for one unit.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class PackagingUnitResult
    {
        public PackagingUnitResultMessage[] Messages { get; set; }
        public PackagingUnit PackagingUnit { get; set; }
        public int ResultState { get; set; }
    }
}
