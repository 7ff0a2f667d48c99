// Stand-in for the bus SDK: the side of a board (a board side's type, the side a board element produces).
namespace Asm.As.Oib.SiplacePro.Proxy.Types
{
    public enum BoardSideType
    {
        Top,
        Bottom
    }
}
