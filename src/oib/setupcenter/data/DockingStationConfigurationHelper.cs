/*
 * Wraps the contract docking station list into a local DockingStationConfiguration and returns
 * null for a null input. The per-station conversion is left to DockingStationHelper, which turns a
 * null station array into null.
 */
using www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data;

namespace com.daltenor.oib.setupcenter.data
{
    public class DockingStationConfigurationHelper
    {
        internal static DockingStationConfiguration get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.DockingStationConfiguration dockingStationConfiguration)
        {
            if (dockingStationConfiguration == null)
            {
                return null;
            }
            else
            {
                return new DockingStationConfiguration()
                {
                    dockingStations = DockingStationHelper.get(dockingStationConfiguration.DockingStations),
                };
            }
        }
    }
}
