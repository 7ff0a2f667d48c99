using System;

namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// A component to reorder and where it is needed.
    /// </summary>
    public class MaterialReorderData
    {
        public String component { get; set; }
        public ComponentLocation componentLocation { get; set; }
        public String line { get; set; }
        public DateTime timeStamp { get; set; }
    }
}
