// Stand-in for the bus SDK: the passmode state of one processing location.
using Asm.As.Oib.Monitoring.Proxy.Business.Types;

namespace Asm.As.Oib.Monitoring.Proxy.Business.Objects
{
    public class PassmodeLocation : ProcessingLocationAddress
    {
        public PassmodeStatusType PassmodeStatusType { get; set; }
    }
}
