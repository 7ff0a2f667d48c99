// Stand-in for the bus SDK: board gatekeeper contract, the decision on a board.
namespace www.siplace.com.OIB._2011._07.BoardGateKeeper.Contracts.Service
{
    public class BoardRequestResult
    {
        public string BoardPath { get; set; }
        public string BoardSide { get; set; }
        public string Reason { get; set; }
        public string RequestResult { get; set; }
        public VirtualInkspotHandlingData VIHResult { get; set; }
    }
}
