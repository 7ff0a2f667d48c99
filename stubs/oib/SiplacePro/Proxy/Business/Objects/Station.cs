// Stand-in for the bus SDK: a Pro station (placement machine).
using Asm.As.Oib.SiplacePro.Proxy.Architecture.Objects;
using Asm.As.Oib.SiplacePro.Proxy.Architecture.BaseClasses;

namespace Asm.As.Oib.SiplacePro.Proxy.Business.Objects
{
    public class Station : NamedObject
    {
        public string IPAddressString { get; set; }
        public Identity Identity { get; set; }
        public string SoftwareVersion { get; set; }
        public string UserText { get; set; }
        public StationType Type { get; set; }
    }
}
