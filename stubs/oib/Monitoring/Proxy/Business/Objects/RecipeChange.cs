// Stand-in for the bus SDK: a station's change to another recipe.
using System;
using Asm.As.Oib.Monitoring.Proxy.Business.BaseClasses;
using Asm.As.Oib.Monitoring.Proxy.Business.Types;

namespace Asm.As.Oib.Monitoring.Proxy.Business.Objects
{
    public class RecipeChange : RecipeBase
    {
        public Conveyor Conveyor { get; set; }
        public int ProcessingArea { get; set; }
        public Recipe Recipe { get; set; }
        public DateTime StationTime { get; set; }
        public SubConveyor SubConveyor { get; set; }
    }
}
