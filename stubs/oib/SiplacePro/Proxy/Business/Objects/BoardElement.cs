// Stand-in for the bus SDK: a board a recipe produces, and which side.
using Asm.As.Oib.SiplacePro.Proxy.Types;

namespace Asm.As.Oib.SiplacePro.Proxy.Business.Objects
{
    public class BoardElement
    {
        public Board Board { get; set; }
        public BoardSideType BoardSideProduced { get; set; }
    }
}
