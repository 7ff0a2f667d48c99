// Stand-in for the bus SDK: the arguments of the monitoring BoardProcessed event.
using Asm.As.Oib.Monitoring.Proxy.Business.Objects;

namespace Asm.As.Oib.Monitoring.Proxy.Business.EventArgs
{
    public class BoardProcessedEventArgs : global::System.EventArgs
    {
        public BoardProcessedEventArgs()
        {
        }

        public BoardProcessedEventArgs(BoardProcessedData boardProcessedData)
        {
            BoardProcessedData = boardProcessedData;
        }

        public BoardProcessedData BoardProcessedData { get; set; }
    }
}
