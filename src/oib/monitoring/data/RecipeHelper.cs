/*
 * Builds the same local Recipe from two sources: a monitoring proxy recipe, which supplies every
 * field, and a SiplacePro recipe, which supplies only some. For the SiplacePro recipe, the missing
 * fields get fixed defaults. Nested heads, add-ons, boards and track entries go through their own
 * helpers.
 */
using Asm.As.Oib.SiplacePro.Proxy.Business.Objects;
using BM = Asm.As.Oib.Monitoring.Proxy.Business.Objects;
using BMS = Asm.As.Oib.SiplacePro.Proxy.Business.Objects;

namespace com.daltenor.oib.monitoring.data
{
    public class RecipeHelper
    {
        /// <summary>
        /// Monitoring source: every field has a counterpart. The two cycle times arrive as TimeSpan
        /// values and are stored as whole milliseconds.
        /// </summary>
        internal static com.daltenor.oib.monitoring.data.Recipe get(BM.Recipe recipe)
        {
            if (recipe == null)  return null;

            com.daltenor.oib.monitoring.data.Recipe recipeResult = new com.daltenor.oib.monitoring.data.Recipe();
            
            recipeResult.bypassed = recipe.Bypassed;
            recipeResult.componentBarcode = recipe.ComponentBarcode;
            recipeResult.lineFullPath = recipe.LineFullPath;
            recipeResult.lineName = recipe.LineName;
            recipeResult.parallelProcessingFactor = recipe.ParallelProcessingFactor;
            recipeResult.recipeFullPath = recipe.RecipeFullPath;
            recipeResult.recipeName = recipe.RecipeName;
            recipeResult.setupFullPath = recipe.SetupFullPath;
            recipeResult.setupName = recipe.SetupName;
            recipeResult.startTime = recipe.StartTime;
            recipeResult.stationCycleTimeValid = recipe.StationCycleTimeValid;
            recipeResult.stationFullPath = recipe.StationFullPath;
            recipeResult.stationName = recipe.StationName;
            // The cast drops the fraction, so a cycle time of 1234.7 ms is stored as 1234.
            recipeResult.cycleTime = (int)recipe.CycleTime.TotalMilliseconds;
            recipeResult.stationCycleTime = (int)recipe.StationCycleTime.TotalMilliseconds;
            recipeResult.conveyor = recipe.Conveyor.ToString();
            recipeResult.heads = HeadHelper.get(recipe.Heads);
            recipeResult.recipeAddOnEntries = RecipeAddOnHelper.get(recipe.RecipeAddOnEntries);
            recipeResult.targetBoards = TargetBoardHelper.get(recipe.TargetBoards);
            recipeResult.trackEntries = TrackEntryHelper.get(recipe.TrackEntries);

            return recipeResult;
        }

        /// <summary>
        /// SiplacePro source: the line and setup names, the recipe name and path, the cycle time,
        /// the conveyor lane and the boards are taken from the source. Everything else is false,
        /// null, 0 or the default DateTime.
        /// </summary>
        internal static com.daltenor.oib.monitoring.data.Recipe get(BMS.Recipe recipe)
        {
            if (null == recipe)
                return null;

            com.daltenor.oib.monitoring.data.Recipe recipeResult = new com.daltenor.oib.monitoring.data.Recipe();
            
            recipeResult.bypassed = false;
            recipeResult.componentBarcode = false;
            recipeResult.lineFullPath = null;
            recipeResult.lineName = recipe.LineName;
            recipeResult.parallelProcessingFactor = 0;
            recipeResult.recipeFullPath = recipe.FullPath;
            recipeResult.recipeName = recipe.Name;
            recipeResult.setupFullPath = null;
            recipeResult.setupName = recipe.SetupName;
            recipeResult.startTime = default(System.DateTime);
            recipeResult.stationCycleTimeValid = false;
            recipeResult.stationFullPath = null;
            recipeResult.stationName = null;
            // Copied directly, without the TimeSpan-to-milliseconds step that the monitoring
            // overload applies.
            recipeResult.cycleTime = recipe.RecipeCycleTime;
            // Set to -1 together with stationCycleTimeValid false, unlike the monitoring overload,
            // which always copies a measured value.
            recipeResult.stationCycleTime = -1;
            recipeResult.conveyor = recipe.ConveyorLane.ToString();
            recipeResult.heads = null;
            recipeResult.recipeAddOnEntries = null;
            // Board elements are mapped through the ListProxy overload of TargetBoardHelper, which
            // gives no order or sub-conveyor information.
            recipeResult.targetBoards = TargetBoardHelper.get(recipe.BoardElements);
            recipeResult.trackEntries = null;

            return recipeResult;
        }
    }
}
