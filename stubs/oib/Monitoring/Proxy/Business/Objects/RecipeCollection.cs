// Stand-in for the bus SDK: the recipes active at a station's processing locations.
using System.Collections.Generic;
using Asm.As.Oib.Monitoring.Proxy.Business.BaseClasses;

namespace Asm.As.Oib.Monitoring.Proxy.Business.Objects
{
    public class RecipeCollection : MonitoringData
    {
        public List<RecipeLocation> RecipeLocations { get; set; }
    }
}
