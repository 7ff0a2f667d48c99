// Stand-in for the bus SDK: Setup Center notification request carrying a SetupChangedReport.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service
{
    public class SetupChangedReportRequest
    {
        public Data.SetupChangedReport SetupChangedReport { get; set; }
    }
}
