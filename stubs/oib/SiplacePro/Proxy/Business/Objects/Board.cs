// Stand-in for the bus SDK: a Pro board with its top and bottom side (either may be null).
using Asm.As.Oib.SiplacePro.Proxy.Architecture.BaseClasses;

namespace Asm.As.Oib.SiplacePro.Proxy.Business.Objects
{
    public class Board : NamedObject
    {
        public BoardSide TopSide { get; set; }
        public BoardSide BottomSide { get; set; }
    }
}
