// Stand-in for the bus SDK: Setup Center notification request carrying a LockStateChangedReport.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service
{
    public class LockStateChangedReportRequest
    {
        public Data.LockStateChangedReport LockStateChangedReport { get; set; }
    }
}
