// Stand-in for the bus SDK: Setup Center contract data, report of received messages.
using System;

namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class MessagesReceivedReport
    {
        public string FactoryLocation { get; set; }
        public string[] Messages { get; set; }
        public DateTime TimeStamp { get; set; }
    }
}
