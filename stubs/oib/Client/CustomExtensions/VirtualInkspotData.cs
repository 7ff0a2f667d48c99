// Stand-in for the bus SDK: the receiver of a board gatekeeper request; it writes its decision into the request's BoardRequestResult.
namespace Asm.As.Oib.Client.CustomExtensions
{
    public delegate void VirtualInkspotData(VirtualInkspotHandlerBoardRequest request);
}
