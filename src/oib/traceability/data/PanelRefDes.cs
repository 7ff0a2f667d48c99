using System;

namespace com.daltenor.oib.traceability.data
{
    /// <summary>
    /// A reference designator.
    /// </summary>
    public class PanelRefDes
    {
        public String name { get; set; }
    }
}
