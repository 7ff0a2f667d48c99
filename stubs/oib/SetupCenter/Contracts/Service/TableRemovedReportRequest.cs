// Stand-in for the bus SDK: Setup Center notification request carrying a TableRemovedReport.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service
{
    public class TableRemovedReportRequest
    {
        public Data.TableRemovedReport TableRemovedReport { get; set; }
    }
}
