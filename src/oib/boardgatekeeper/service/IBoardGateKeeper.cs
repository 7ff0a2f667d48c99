using com.daltenor.oib.boardgatekeeper.data;

namespace com.daltenor.oib.boardgatekeeper.service
{
    /// <summary>
    /// The board gatekeeper's question whether a board and its panels are to be placed.
    /// </summary>
    public interface IBoardGateKeeper
    {
        BoardRequestResult VirtualInkspotBoardRequest(VirtualInkspotBoardRequest virtInkspotBoardRequest);
    }
}
