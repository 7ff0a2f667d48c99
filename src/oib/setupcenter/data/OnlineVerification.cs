namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// The online verification settings of the setup center.
    /// </summary>
    public class OnlineVerification
    {
        public bool isSpliceMonitorActive { get; set; }
        public int missingSpliceThresholdPercent { get; set; }
    }
}
