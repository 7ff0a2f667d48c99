// Stand-in for the bus SDK: one side of a Pro board: its placements and its panel matrices.
using System.Collections.Generic;
using Asm.As.Oib.SiplacePro.Proxy.Types;

namespace Asm.As.Oib.SiplacePro.Proxy.Business.Objects
{
    public class BoardSide
    {
        public BoardSideType BoardSideType { get; set; }
        public PlacementList PlacementList { get; set; }
        public Dictionary<int, PanelMatrix> ChildPanels { get; set; }

        public BoardSide()
        {
            ChildPanels = new Dictionary<int, PanelMatrix>();
        }
    }
}
