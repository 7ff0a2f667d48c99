// Stand-in for the bus SDK: a panel with its placements and its own panel matrices.
using System.Collections.Generic;

namespace Asm.As.Oib.SiplacePro.Proxy.Business.Objects
{
    public class Panel
    {
        public string Name { get; set; }
        public PlacementList PlacementList { get; set; }
        public Dictionary<int, PanelMatrix> ChildPanels { get; set; }

        public Panel()
        {
            ChildPanels = new Dictionary<int, PanelMatrix>();
        }
    }
}
