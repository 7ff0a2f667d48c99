using Asm.As.Oib.Monitoring.Proxy.Business.BaseClasses;
using Asm.As.Oib.Monitoring.Proxy.Data.BaseClasses;

namespace com.daltenor.oib.monitoring.data
{
    public abstract class RecipeBaseHelper : MonitoringDataHelper
    {
        /// <summary>
        /// This is private and no other code here calls it. Subclasses use their own set instead,
        /// so the station is not copied through this path.
        /// </summary>
        private static void set(RecipeBase destination, Asm.As.Oib.Monitoring.Proxy.Business.BaseClasses.RecipeBase recipeBase)
        {
            if (recipeBase == null)
                return;

            destination.station = StationHelper.get(recipeBase.Station);

            MonitoringDataHelper.set(destination, recipeBase);
        }
    }
}
