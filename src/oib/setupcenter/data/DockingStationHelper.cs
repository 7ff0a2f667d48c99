/*
 * Converts docking stations, which carry only an id here, between contract and local form, singly
 * and as arrays.
 */
namespace com.daltenor.oib.setupcenter.data
{
    public class DockingStationHelper
    {
        /// <summary>
        /// Unlike the other null checks in these helpers, a null input yields a new empty
        /// DockingStation. A contract array with null entries therefore comes back with default
        /// objects in those slots instead of nulls.
        /// </summary>
        internal static DockingStation get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.DockingStation dockingStation)
        {
            DockingStation result = new DockingStation();

            if (dockingStation != null)
            {
                result.dockingStationId = dockingStation.DockingStationId;
            }
            return result;
        }

        internal static DockingStation[] get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.DockingStation[] dockingStation)
        {
            if (dockingStation == null)
            {
                return null;
            }
            else
            {
                DockingStation[] result = new DockingStation[dockingStation.Length];

                for (int i = 0; i < dockingStation.Length; i++)
                {
                    result[i] = get(dockingStation[i]);
                }
                return result;
            }
        }

        /// <summary>
        /// There is no null check, so the argument must not be null.
        /// </summary>
        internal static www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.DockingStation get(DockingStation dockingStation)
        {
            return new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.DockingStation()
            {
                DockingStationId = dockingStation.dockingStationId,
            };
        }
    }
}
