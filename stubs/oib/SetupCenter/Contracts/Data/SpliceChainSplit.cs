// Stand-in for the bus SDK: Setup Center contract data, a split splice chain.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class SpliceChainSplit
    {
        public PackagingUnit Remaining { get; set; }
        public PackagingUnit Split { get; set; }
    }
}
