// Stand-in for the bus SDK: whether a station record is complete.
namespace Asm.As.Oib.Monitoring.Proxy.Business.Types
{
    public enum CompletionStatusType
    {
        Unknown,
        Complete,
        Incomplete
    }
}
