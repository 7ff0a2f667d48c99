using System;

namespace com.daltenor.oib.siplacepro.data
{
    /// <summary>
    /// A board with its two sides.
    /// </summary>
    public class Board
    {
        public String fullPath { get; set; }
        public BoardSide topSide { get; set; }
        public BoardSide bottomSide { get; set; }
    }
}
