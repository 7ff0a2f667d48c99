// Stand-in for the bus SDK: the side of a target board.
namespace Asm.As.Oib.Monitoring.Proxy.Business.Types
{
    public enum BoardSide
    {
        Unknown,
        Top,
        Bottom
    }
}
