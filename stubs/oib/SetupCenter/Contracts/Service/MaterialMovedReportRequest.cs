// Stand-in for the bus SDK: Setup Center notification request carrying a MaterialMovedReport.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service
{
    public class MaterialMovedReportRequest
    {
        public Data.MaterialMovedReport MaterialMovedReport { get; set; }
    }
}
