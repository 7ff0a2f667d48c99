// Stand-in for the bus SDK: Setup Center contract data, the online verification settings.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class OnlineVerification
    {
        public bool IsSpliceMonitorActive { get; set; }
        public int MissingSpliceThresholdPercent { get; set; }
    }
}
