// Stand-in for the bus SDK: Setup Center notification request carrying a MessagesReceivedReport.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service
{
    public class MessagesReceivedReportRequest
    {
        public Data.MessagesReceivedReport MessagesReceivedReport { get; set; }
    }
}
