// Stand-in for the bus SDK: Setup Center notification request carrying a FeederPlacedReport.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service
{
    public class FeederPlacedReportRequest
    {
        public Data.FeederPlacedReport FeederPlacedReport { get; set; }
    }
}
