// Stand-in for the bus SDK: Setup Center notification request carrying a PackagingUnitUpdatedReport.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service
{
    public class PackagingUnitUpdatedReportRequest
    {
        public Data.PackagingUnitUpdatedReport PackagingUnitUpdatedReport { get; set; }
    }
}
