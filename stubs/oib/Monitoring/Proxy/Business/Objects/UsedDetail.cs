// Stand-in for the bus SDK: the pickup counters of one feeder track.
namespace Asm.As.Oib.Monitoring.Proxy.Business.Objects
{
    public class UsedDetail
    {
        public int AccessTotal { get; set; }
        public int RejectIdent { get; set; }
        public int RejectVacuum { get; set; }
        public TrackEntry TrackEntry { get; set; }
    }
}
