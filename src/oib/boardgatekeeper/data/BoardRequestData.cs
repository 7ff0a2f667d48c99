using System;

namespace com.daltenor.oib.boardgatekeeper.data
{
    /// <summary>
    /// The board and the position it is requested at.
    /// </summary>
    public class BoardRequestData
    {
        public BoardData board { get; set; }
        public PositionData position { get; set; }
        public String context { get; set; }
    }
}
