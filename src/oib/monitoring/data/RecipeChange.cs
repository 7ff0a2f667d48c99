using System;

namespace com.daltenor.oib.monitoring.data
{
    /// <summary>
    /// A recipe change at one location.
    /// </summary>
    public class RecipeChange : RecipeBase
    {
        public String conveyor { get; set; }
        public int processingArea { get; set; }
        public Recipe recipe { get; set; }
        public DateTime stationTime { get; set; }
        public String subConveyor { get; set; }
    }
}
