// Stand-in for the bus SDK: a line as monitoring describes it.
using System.Collections.Generic;
using Asm.As.Oib.Monitoring.Proxy.Business.BaseClasses;

namespace Asm.As.Oib.Monitoring.Proxy.Business.Objects
{
    public class Line : MonitoringData
    {
        public string FullPath { get; set; }
        public string Name { get; set; }
        public List<Station> Stations { get; set; }
    }
}
