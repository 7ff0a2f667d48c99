// Stand-in for the bus SDK: board gatekeeper contract, the per-panel decisions.
namespace www.siplace.com.OIB._2011._07.BoardGateKeeper.Contracts.Service
{
    public class VirtualInkspotHandlingData
    {
        public SubPanelState[] SubPanelStates { get; set; }
    }
}
