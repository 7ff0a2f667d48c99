// Stand-in for the bus SDK: a station's pickup figures over a period.
using System;
using System.Collections.Generic;

namespace Asm.As.Oib.Monitoring.Proxy.Business.Objects
{
    public class PickupObservationData
    {
        public DateTime PeriodEnd { get; set; }
        public DateTime PeriodStart { get; set; }
        public List<PickupError> PickupErrors { get; set; }
        public Station Station { get; set; }
        public List<UsedDetail> UsedDetails { get; set; }
    }
}
