// Stand-in for the bus SDK: one placement: a reference designator and its component (null: nothing placed).
namespace Asm.As.Oib.SiplacePro.Proxy.Business.Objects
{
    public class ComponentPlacement
    {
        public string RefDesignator { get; set; }
        public Component Component { get; set; }
        public bool Omit { get; set; }
    }
}
