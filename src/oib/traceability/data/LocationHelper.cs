/*
 * Turns OIB storage locations into local Location objects. Their positions are converted through
 * PositionHelper, which then converts packaging units through PackagingUnitHelper.
 */
namespace com.daltenor.oib.traceability.data
{
    public class LocationHelper
    {
        /// <summary>
        /// Only positions is converted deeply. loc, station and tableID are copied directly, and a
        /// null location throws.
        /// </summary>
        internal static Location get(www.siplace.com.OIB._2009._03.Traceability.Contracts.Data.Location location)
        {
            return new Location()
                {
                    loc = location.Loc,
                    positions = PositionHelper.get(location.Positions),
                    station = location.Station,
                    tableID = location.TableID
                };
        }

        /// <summary>
        /// A null array returns null. Otherwise elements are converted one by one with their
        /// indexes kept.
        /// </summary>
        internal static Location[] get(www.siplace.com.OIB._2009._03.Traceability.Contracts.Data.Location[] location)
        {
            if (location == null)
            {
                return null;
            }

            var result = new Location[location.Length];

            for (int index = 0; index < location.Length; index++)
            {
                result[index] = (get(location[index]));
            }

            return result;
        }
    }
}
