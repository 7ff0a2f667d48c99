// Stand-in for the bus SDK: the component placements of a board side or panel, by number.
using System.Collections.Generic;

namespace Asm.As.Oib.SiplacePro.Proxy.Business.Objects
{
    public class PlacementList
    {
        public Dictionary<int, ComponentPlacement> ComponentPlacements { get; set; }

        public PlacementList()
        {
            ComponentPlacements = new Dictionary<int, ComponentPlacement>();
        }
    }
}
