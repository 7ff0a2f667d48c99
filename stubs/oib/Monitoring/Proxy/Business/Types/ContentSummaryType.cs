// Stand-in for the bus SDK: how much a board-processed record carries.
namespace Asm.As.Oib.Monitoring.Proxy.Business.Types
{
    public enum ContentSummaryType
    {
        Unknown,
        Full,
        Reduced
    }
}
