using System;

namespace com.daltenor.oib.boardgatekeeper.data
{
    /// <summary>
    /// Whether one sub-panel is placed, and why.
    /// </summary>
    public class SubPanelState
    {
        public String panelName { get; set; }
        public bool place { get; set; }
        public String reason { get; set; }
    }
}
