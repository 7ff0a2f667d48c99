// Stand-in for the bus SDK: Setup Center notification answer to a TableRemovedReportRequest.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service
{
    public class TableRemovedResponse
    {
    }
}
