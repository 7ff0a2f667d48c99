// Stand-in for the bus SDK: Setup Center notification request carrying a PackagingUnitConsumedReport.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service
{
    public class PackagingUnitConsumedReportRequest
    {
        public Data.PackagingUnitConsumedReport PackagingUnitConsumedReport { get; set; }
    }
}
