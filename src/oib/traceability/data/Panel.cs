using System;

namespace com.daltenor.oib.traceability.data
{
    /// <summary>
    /// A panel of a traceability record.
    /// </summary>
    public class Panel
    {
        public bool omit { get; set; }
        public PanelPackaging[] packagings { get; set; }
        public String panelID { get; set; }
        public String panelName { get; set; }
    }
}
