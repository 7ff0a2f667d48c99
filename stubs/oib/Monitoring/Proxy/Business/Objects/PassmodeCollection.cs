// Stand-in for the bus SDK: the passmode states of a station.
using System.Collections.Generic;

namespace Asm.As.Oib.Monitoring.Proxy.Business.Objects
{
    public class PassmodeCollection
    {
        public List<PassmodeLocation> PassmodeStates { get; set; }
        public Station Station { get; set; }
    }
}
