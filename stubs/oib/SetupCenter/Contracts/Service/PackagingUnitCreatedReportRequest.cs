// Stand-in for the bus SDK: Setup Center notification request carrying a PackagingUnitCreatedReport.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service
{
    public class PackagingUnitCreatedReportRequest
    {
        public Data.PackagingUnitCreatedReport PackagingUnitCreatedReport { get; set; }
    }
}
