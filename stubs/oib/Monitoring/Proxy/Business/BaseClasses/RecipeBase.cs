// Stand-in for the bus SDK: the base of the monitoring recipe records.
using Asm.As.Oib.Monitoring.Proxy.Business.Objects;

namespace Asm.As.Oib.Monitoring.Proxy.Business.BaseClasses
{
    public abstract class RecipeBase : MonitoringData
    {
        public Station Station { get; set; }
    }
}
