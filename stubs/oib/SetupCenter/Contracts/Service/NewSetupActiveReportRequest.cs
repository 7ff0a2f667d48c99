// Stand-in for the bus SDK: Setup Center notification request carrying a NewSetupActiveReport.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service
{
    public class NewSetupActiveReportRequest
    {
        public Data.NewSetupActiveReport NewSetupActiveReport { get; set; }
    }
}
