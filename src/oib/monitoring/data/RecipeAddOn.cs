/*
 * Plain property holder; processingArea is an int, and buildTime and stationTactTime are doubles
 * that default to 0.
 */
using System;

namespace com.daltenor.oib.monitoring.data
{
    /// <summary>
    /// Per processing area recipe values.
    /// </summary>
    public class RecipeAddOn
    {
        public double buildTime { get; set; }
        public int parallelProcessingFactor { get; set; }
        public String placementMode { get; set; }
        public int processingArea { get; set; }
        public double stationTactTime { get; set; }
    }
}
