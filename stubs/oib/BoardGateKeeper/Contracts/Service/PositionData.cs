// Stand-in for the bus SDK: board gatekeeper contract, where the board was seen.
namespace www.siplace.com.OIB._2011._07.BoardGateKeeper.Contracts.Service
{
    public class PositionData
    {
        public string BCRSide { get; set; }
        public string Conveyor { get; set; }
        public string Line { get; set; }
        public string Origin { get; set; }
        public string SubConveyor { get; set; }
    }
}
