// Stand-in for the bus SDK: the identity of a Pro station (its name and full path).
namespace Asm.As.Oib.SiplacePro.Proxy.Architecture.Objects
{
    public class Identity
    {
        public string Name { get; set; }
        public string FullPath { get; set; }
    }
}
