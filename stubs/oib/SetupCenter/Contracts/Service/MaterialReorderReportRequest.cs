// Stand-in for the bus SDK: Setup Center notification request carrying a MaterialReorderReport.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service
{
    public class MaterialReorderReportRequest
    {
        public Data.MaterialReorderReport MaterialReorderReport { get; set; }
    }
}
