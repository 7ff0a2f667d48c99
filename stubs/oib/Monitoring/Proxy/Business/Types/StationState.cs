// Stand-in for the bus SDK: the state a station passes into.
namespace Asm.As.Oib.Monitoring.Proxy.Business.Types
{
    public enum StationState
    {
        Unknown,
        Producing,
        Waiting,
        Stopped,
        Error
    }
}
