// Stand-in for the bus SDK: Setup Center notification request carrying a TablePlacedReport.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service
{
    public class TablePlacedReportRequest
    {
        public Data.TablePlacedReport TablePlacedReport { get; set; }
    }
}
