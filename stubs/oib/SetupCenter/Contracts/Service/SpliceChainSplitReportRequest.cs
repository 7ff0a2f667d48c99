// Stand-in for the bus SDK: Setup Center notification request carrying a SpliceChainSplitReport.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service
{
    public class SpliceChainSplitReportRequest
    {
        public Data.SpliceChainSplitReport SpliceChainSplitReport { get; set; }
    }
}
