// Stand-in for the bus SDK: Setup Center notification request carrying a PackagingUnitDeletedReport.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service
{
    public class PackagingUnitDeletedReportRequest
    {
        public Data.PackagingUnitDeletedReport PackagingUnitDeletedReport { get; set; }
    }
}
