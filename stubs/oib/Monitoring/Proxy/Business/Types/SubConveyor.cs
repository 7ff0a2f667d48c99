// Stand-in for the bus SDK: the sub-conveyor a monitoring record refers to.
namespace Asm.As.Oib.Monitoring.Proxy.Business.Types
{
    public enum SubConveyor
    {
        Unknown,
        Front,
        Rear
    }
}
