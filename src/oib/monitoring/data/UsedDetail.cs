namespace com.daltenor.oib.monitoring.data
{
    /// <summary>
    /// Access and reject counts for a track entry.
    /// </summary>
    public class UsedDetail
    {
        public int accessTotal { get; set; }
        public int rejectIdent { get; set; }
        public int rejectVacuum { get; set; }
        public TrackEntry trackEntry { get; set; }
    }
}
