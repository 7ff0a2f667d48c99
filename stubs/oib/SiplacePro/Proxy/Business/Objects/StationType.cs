// Stand-in for the bus SDK: the machine type of a Pro station.
namespace Asm.As.Oib.SiplacePro.Proxy.Business.Objects
{
    public class StationType
    {
        public string Name { get; set; }
    }
}
