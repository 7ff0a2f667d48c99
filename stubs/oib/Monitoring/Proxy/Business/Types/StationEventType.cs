// Stand-in for the bus SDK: what a station event reports.
namespace Asm.As.Oib.Monitoring.Proxy.Business.Types
{
    public enum StationEventType
    {
        Unknown,
        BoardIn,
        BoardOut,
        ProcessingStarted,
        ProcessingFinished
    }
}
