/*
 * Converts a monitoring proxy RecipeCollection into the data form. get returns null for null
 * input; otherwise it creates the object and calls set, which converts the recipe locations with
 * RecipeLocationHelper and then copies the common monitoring fields.
 */
using Asm.As.Oib.Monitoring.Proxy.Business.BaseClasses;
using Asm.As.Oib.Monitoring.Proxy.Business.Objects;
using Asm.As.Oib.Monitoring.Proxy.Data.BaseClasses;

namespace com.daltenor.oib.monitoring.data
{
    public class RecipeCollectionHelper : MonitoringDataHelper
    {
        internal static RecipeCollection get(Asm.As.Oib.Monitoring.Proxy.Business.Objects.RecipeCollection recipeCollection)
        {
            if (recipeCollection == null)
                return null;

            RecipeCollection data = new RecipeCollection();

            set(data, recipeCollection);

            return data;
        }

        private static void set(RecipeCollection destination, Asm.As.Oib.Monitoring.Proxy.Business.Objects.RecipeCollection recipeCollection)
        {
            if (recipeCollection == null)
                return;

            // A null location list stays null and an empty one becomes a zero-length array,
            // following RecipeLocationHelper's list rules.
            destination.recipeLocations = RecipeLocationHelper.get(recipeCollection.RecipeLocations);

            MonitoringDataHelper.set(destination, recipeCollection);
        }
    }
}
