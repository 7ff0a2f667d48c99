// Stand-in for the bus SDK: how a station processes boards.
namespace Asm.As.Oib.Monitoring.Proxy.Business.Types
{
    public enum ProcessingMode
    {
        Unknown,
        Normal,
        Passmode
    }
}
