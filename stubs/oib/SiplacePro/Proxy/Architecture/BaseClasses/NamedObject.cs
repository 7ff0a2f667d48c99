// Stand-in for the bus SDK: the base of the Pro objects that have a name and a full path.
using Asm.As.Oib.SiplacePro.Proxy.Architecture.Interfaces;

namespace Asm.As.Oib.SiplacePro.Proxy.Architecture.BaseClasses
{
    public abstract class NamedObject : INamedObject
    {
        public string Name { get; set; }

        public string FullPath { get; set; }
    }
}
