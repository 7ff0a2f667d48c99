// Stand-in for the bus SDK: Setup Center notification request carrying a PackagingQuantityChangedReport.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service
{
    public class PackagingQuantityChangedReportRequest
    {
        public Data.PackagingQuantityChangedReport PackagingQuantityChangedReport { get; set; }
    }
}
