using System;

namespace com.daltenor.oib.boardgatekeeper.data
{
    /// <summary>
    /// A board by its barcode and time.
    /// </summary>
    public class BoardData
    {
        public String barcode { get; set; }
        public DateTime boardTime { get; set; }
    }
}
