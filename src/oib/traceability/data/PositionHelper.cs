/*
 * Converts OIB feeder positions into local Position objects, copying their coordinates and
 * converting the packaging units held there.
 */
namespace com.daltenor.oib.traceability.data
{
    public class PositionHelper
    {
        /// <summary>
        /// div, level, tower and track are copied directly, and packagingUnits goes through
        /// PackagingUnitHelper, so a null source list stays null.
        /// </summary>
        internal static Position get(www.siplace.com.OIB._2009._03.Traceability.Contracts.Data.Position position)
        {
            return new Position()
                {
                    div = position.Div,
                    level = position.Level,
                    packagingUnits = PackagingUnitHelper.get(position.PackagingUnits),
                    tower = position.Tower,
                    track = position.Track
                };
        }

        /// <summary>
        /// A null array returns null. Otherwise one conversion per element, in order.
        /// </summary>
        internal static Position[] get(www.siplace.com.OIB._2009._03.Traceability.Contracts.Data.Position[] positions)
        {
            if (positions == null)
            {
                return null;
            }

            var result = new Position[positions.Length];

            for (int index = 0; index < positions.Length; index++)
            {
                result[index] = (get(positions[index]));
            }

            return result;
        }
    }
}
