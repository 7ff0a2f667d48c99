// Stand-in for the bus SDK: a board gatekeeper request together with the result the receiver fills in.
using www.siplace.com.OIB._2011._07.BoardGateKeeper.Contracts.Service;

namespace Asm.As.Oib.Client.CustomExtensions
{
    public class VirtualInkspotHandlerBoardRequest
    {
        public BoardRequestData BoardRequestData { get; set; }
        public BoardRequestResult BoardRequestResult { get; set; }
        public string RecipeFullPath { get; set; }
    }
}
