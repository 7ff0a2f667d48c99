// Stand-in for the bus SDK: the conveyor a monitoring record refers to.
namespace Asm.As.Oib.Monitoring.Proxy.Business.Types
{
    public enum Conveyor
    {
        Unknown,
        Left,
        Right
    }
}
