// Stand-in for the bus SDK: Setup Center notification request carrying a FeederRemovedReport.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service
{
    public class FeederRemovedReportRequest
    {
        public Data.FeederRemovedReport FeederRemovedReport { get; set; }
    }
}
