using System;

namespace com.daltenor.oib.boardgatekeeper.data
{
    /// <summary>
    /// The decision on a board and its sub-panels.
    /// </summary>
    public class BoardRequestResult
    {
        public String boardPath { get; set; }
        public String boardSide { get; set; }
        public String reason { get; set; }
        public String requestResult { get; set; }
        public SubPanelState[] subPanelStates { get; set; }
    }
}
