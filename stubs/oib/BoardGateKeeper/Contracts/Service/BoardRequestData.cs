// Stand-in for the bus SDK: board gatekeeper contract, the board a station asks about.
namespace www.siplace.com.OIB._2011._07.BoardGateKeeper.Contracts.Service
{
    public class BoardRequestData
    {
        public BoardData Board { get; set; }
        public string Context { get; set; }
        public PositionData Position { get; set; }
    }
}
