using System;

namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// One lock on a packaging unit: when, why and by whom.
    /// </summary>
    public class LockInfo
    {
        public DateTime Date { get; set; }
        public String message { get; set; }
        public String reason { get; set; }
        public String source { get; set; }
    }
}
