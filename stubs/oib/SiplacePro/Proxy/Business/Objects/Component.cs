// Stand-in for the bus SDK: a component a placement puts on the board.
namespace Asm.As.Oib.SiplacePro.Proxy.Business.Objects
{
    public class Component
    {
        public string Name { get; set; }
    }
}
