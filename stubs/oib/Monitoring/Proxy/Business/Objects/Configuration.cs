// Stand-in for the bus SDK: the monitored lines of a host.
using System.Collections.Generic;

namespace Asm.As.Oib.Monitoring.Proxy.Business.Objects
{
    public class Configuration
    {
        public string HostName { get; set; }
        public List<Line> Lines { get; set; }
    }
}
