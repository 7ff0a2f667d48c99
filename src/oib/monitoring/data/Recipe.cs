/*
 * Plain property holder for a recipe: scalar fields plus four arrays of nested heads, add-on
 * entries, target boards and track entries.
 */
using System;

namespace com.daltenor.oib.monitoring.data
{
    /// <summary>
    /// A recipe as seen by monitoring or SiplacePro.
    /// </summary>
    public class Recipe
    {
        public bool bypassed { get; set; }
        public bool componentBarcode { get; set; }
        public String lineFullPath { get; set; }
        public String lineName { get; set; }
        public int parallelProcessingFactor { get; set; }
        public String recipeFullPath { get; set; }
        public String recipeName { get; set; }
        public String setupFullPath { get; set; }
        public String setupName { get; set; }
        public DateTime startTime { get; set; }
        /// <summary>
        /// stationCycleTimeValid is a separate flag; stationCycleTime itself is a plain int that
        /// holds 0 when unset.
        /// </summary>
        public bool stationCycleTimeValid { get; set; }
        public String stationFullPath { get; set; }
        public String stationName { get; set; }
        public int cycleTime { get; set; }
        public int stationCycleTime { get; set; }
        public String conveyor { get; set; }
        /// <summary>
        /// The four arrays are null until assigned, not empty, so readers must check them before
        /// iterating.
        /// </summary>
        public Head[] heads { get; set; }
        public RecipeAddOn[] recipeAddOnEntries { get; set; }
        public TargetBoard[] targetBoards { get; set; }
        public TrackEntry[] trackEntries { get; set; }
    }
}
