using System;

namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// Message texts the setup center received.
    /// </summary>
    public class MessagesReceivedReport
    {
        public String factoryLocation { get; set; }
        public String[] messages { get; set; }
        public DateTime timeStamp { get; set; }
    }
}
