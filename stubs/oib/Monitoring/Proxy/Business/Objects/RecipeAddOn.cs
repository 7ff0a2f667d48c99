// Stand-in for the bus SDK: per processing area figures of a monitoring recipe.
using Asm.As.Oib.Monitoring.Proxy.Business.Types;

namespace Asm.As.Oib.Monitoring.Proxy.Business.Objects
{
    public class RecipeAddOn
    {
        public double BuildTime { get; set; }
        public int ParallelProcessingFactor { get; set; }
        public PlacementMode PlacementMode { get; set; }
        public int ProcessingArea { get; set; }
        public double StationTactTime { get; set; }
    }
}
