using System;

namespace com.daltenor.oib.siplacepro.data
{
    /// <summary>
    /// A panel with its placements and child panels.
    /// </summary>
    public class Panel
    {
        public String name { get; set; }
        public Placement[] placements { get; set; }
        public PanelMatrix[] childPanels { get; set; }
    }
}
