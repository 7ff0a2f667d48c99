/*
 * Converts a monitoring proxy RecipeChange into the data RecipeChange. get returns null for a null
 * change; otherwise it creates the object and lets set fill it, and set hands off to
 * RecipeBaseHelper.set for the shared part.
 */
using Asm.As.Oib.Monitoring.Proxy.Business.BaseClasses;
using Asm.As.Oib.Monitoring.Proxy.Business.Objects;
using Asm.As.Oib.Monitoring.Proxy.Data.BaseClasses;

namespace com.daltenor.oib.monitoring.data
{
    public class RecipeChangeHelper : RecipeBaseHelper
    {
        internal static RecipeChange get(Asm.As.Oib.Monitoring.Proxy.Business.Objects.RecipeChange recipeChange)
        {
            if (recipeChange == null)
                return null;

            RecipeChange data = new RecipeChange();

            set(data, recipeChange);

            return data;
        }

        private static void set(RecipeChange destination, Asm.As.Oib.Monitoring.Proxy.Business.Objects.RecipeChange recipeChange)
        {
            if (recipeChange == null)
                return;

            // Conveyor and SubConveyor are stored as their ToString text, while the recipe is
            // converted through RecipeHelper and the processing area and station time are copied
            // as they are.
            destination.conveyor = recipeChange.Conveyor.ToString();
            destination.processingArea = recipeChange.ProcessingArea;
            destination.recipe = RecipeHelper.get(recipeChange.Recipe);
            destination.stationTime = recipeChange.StationTime;
            destination.subConveyor = recipeChange.SubConveyor.ToString();

            // The station and the common monitoring fields are copied last, after the
            // recipe-specific ones.
            RecipeBaseHelper.set(destination, recipeChange);
        }
    }
}
