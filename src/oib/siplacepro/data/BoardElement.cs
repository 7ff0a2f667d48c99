using System;

namespace com.daltenor.oib.siplacepro.data
{
    /// <summary>
    /// A board and the side that is produced.
    /// </summary>
    public class BoardElement
    {
        public Board board { get; set; }
        public String producedSide { get; set; }
    }
}
