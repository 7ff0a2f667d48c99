// Stand-in for the bus SDK: Setup Center contract data, report of split splice chains.
using System;

namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class SpliceChainSplitReport
    {
        public string FactoryLocation { get; set; }
        public SpliceChainSplit[] SpliceChainSplitList { get; set; }
        public DateTime TimeStamp { get; set; }
    }
}
