/*
 * Converts monitoring proxy recipe locations into data RecipeLocation objects, keeping the order
 * and the list length. A null list gives null, an empty one a zero-length array, and a null
 * element a null slot. Each non-null element is built by the private get and filled by set.
 */
using Asm.As.Oib.Monitoring.Proxy.Business.BaseClasses;
using Asm.As.Oib.Monitoring.Proxy.Business.Objects;
using Asm.As.Oib.Monitoring.Proxy.Data.BaseClasses;

namespace com.daltenor.oib.monitoring.data
{
    public class RecipeLocationHelper : ProcessingLocationAddressHelper
    {
        internal static RecipeLocation[] get(System.Collections.Generic.List<Asm.As.Oib.Monitoring.Proxy.Business.Objects.RecipeLocation> list)
        {
            if (list == null)
                return null;

            if (list.Count == 0)
                return new RecipeLocation[] { };

            RecipeLocation[] data = new RecipeLocation[list.Count];

            for (int i = 0; i < list.Count; i++)
            {
                data[i] = get(list[i]);
            }


            return data;
        }

        private static RecipeLocation get(Asm.As.Oib.Monitoring.Proxy.Business.Objects.RecipeLocation recipeLocation)
        {
            if (recipeLocation == null)
                return null;

            RecipeLocation data = new RecipeLocation();

            set(data, recipeLocation);

            return data;
        }

        /// <summary>
        /// Public, so code outside this class can fill an existing RecipeLocation directly. It
        /// converts the recipe and then copies the processing-location address fields, and it does
        /// nothing for null data.
        /// </summary>
        public static void set(RecipeLocation destination, Asm.As.Oib.Monitoring.Proxy.Business.Objects.RecipeLocation data)
        {
            if (data == null)
                return;

            destination.recipe = RecipeHelper.get(data.Recipe);

            ProcessingLocationAddressHelper.set(destination, data);
        }
    }
}
