// Stand-in for the bus SDK: the outcome for a processed board.
namespace Asm.As.Oib.Monitoring.Proxy.Business.Types
{
    public enum BoardStatus
    {
        Unknown,
        Good,
        Bad,
        Skipped
    }
}
