/*
 * Maps monitoring proxy recipe add-ons into local RecipeAddOn objects, singly or as a list.
 */
using System.Collections.Generic;
using BM = Asm.As.Oib.Monitoring.Proxy.Business.Objects;

namespace com.daltenor.oib.monitoring.data
{
    public class RecipeAddOnHelper
    {
        /// <summary>
        /// The placement mode enum is stored by name, and the times and processing area are copied
        /// as they are.
        /// </summary>
        static com.daltenor.oib.monitoring.data.RecipeAddOn get(BM.RecipeAddOn recipeAddOn)
        {
            if (recipeAddOn == null)
            {
                return null;
            }

            return new com.daltenor.oib.monitoring.data.RecipeAddOn
            {
                buildTime = recipeAddOn.BuildTime,
                parallelProcessingFactor = recipeAddOn.ParallelProcessingFactor,
                placementMode = recipeAddOn.PlacementMode.ToString(),
                processingArea = recipeAddOn.ProcessingArea,
                stationTactTime = recipeAddOn.StationTactTime
            };
        }

        /// <summary>
        /// A null list gives null and an empty list gives an empty array. Null elements stay null,
        /// and the output keeps the input order and length.
        /// </summary>
        internal static com.daltenor.oib.monitoring.data.RecipeAddOn[] get(List<BM.RecipeAddOn> list)
        {
            if (list == null)
            {
                return null;
            }

            if (list.Count == 0)
            {
                return new com.daltenor.oib.monitoring.data.RecipeAddOn[] { };
            }

            com.daltenor.oib.monitoring.data.RecipeAddOn[] array = new com.daltenor.oib.monitoring.data.RecipeAddOn[list.Count];

            for (int i = 0; i < list.Count; i++)
            {
                array[i] = RecipeAddOnHelper.get(list[i]);
            }

            return (array);
        }

    }
}
