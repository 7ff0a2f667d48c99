using System;

namespace com.daltenor.oib.traceability.data
{
    /// <summary>
    /// A table location with its positions.
    /// </summary>
    public class Location
    {
        public int loc { get; set; }
        public Position[] positions { get; set; }
        public String station { get; set; }
        public String tableID { get; set; }
    }
}
