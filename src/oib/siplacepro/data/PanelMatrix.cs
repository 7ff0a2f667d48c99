using System;

namespace com.daltenor.oib.siplacepro.data
{
    /// <summary>
    /// A named panel matrix.
    /// </summary>
    public class PanelMatrix
    {
        public String name { get; set; }
        public Panel panel { get; set; }
    }
}
