// Stand-in for the bus SDK: a Pro line and its stations in order.
using System.Collections.Generic;
using Asm.As.Oib.SiplacePro.Proxy.Architecture.BaseClasses;

namespace Asm.As.Oib.SiplacePro.Proxy.Business.Objects
{
    public class Line : NamedObject
    {
        public List<StationInLine> StationInLines { get; set; }
    }
}
