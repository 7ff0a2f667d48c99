using Asm.As.Oib.Monitoring.Proxy.Business.BaseClasses;
using Asm.As.Oib.Monitoring.Proxy.Data.BaseClasses;

namespace com.daltenor.oib.monitoring.data
{
    public abstract class RecipeBaseHelper : MonitoringDataHelper
    {
        /// <summary>
        /// Copies the station and the common monitoring fields; subclasses call it from their own
        /// set.
        /// </summary>
        protected static void set(RecipeBase destination, Asm.As.Oib.Monitoring.Proxy.Business.BaseClasses.RecipeBase recipeBase)
        {
            if (recipeBase == null)
                return;

            destination.station = StationHelper.get(recipeBase.Station);

            MonitoringDataHelper.set(destination, recipeBase);
        }
    }
}
