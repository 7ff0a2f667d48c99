// Stand-in for the bus SDK: the base of the monitoring records that come from one station.
using Asm.As.Oib.Monitoring.Proxy.Business.Objects;
using Asm.As.Oib.Monitoring.Proxy.Business.Types;

namespace Asm.As.Oib.Monitoring.Proxy.Business.BaseClasses
{
    public abstract class StationBase : MonitoringData
    {
        public CompletionStatusType CompletionStatusType { get; set; }
        public Station Station { get; set; }
    }
}
