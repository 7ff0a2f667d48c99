// Stand-in for the bus SDK: a Pro setup and the line it belongs to.
using Asm.As.Oib.SiplacePro.Proxy.Architecture.BaseClasses;

namespace Asm.As.Oib.SiplacePro.Proxy.Business.Objects
{
    public class Setup : NamedObject
    {
        public Line Line { get; set; }
    }
}
