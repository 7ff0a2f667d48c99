// Stand-in for the bus SDK: board gatekeeper contract, the decision on one panel.
namespace www.siplace.com.OIB._2011._07.BoardGateKeeper.Contracts.Service
{
    public class SubPanelState
    {
        public string PanelName { get; set; }
        public bool Place { get; set; }
        public string Reason { get; set; }
    }
}
