/*
 * Copies feeder location fields between contract and local objects. The feeder id, type and track
 * are copied first, and the table-level fields are then handled by the inherited
 * TableLocationHelper.set overloads. The two public set methods fill existing objects, so subclass
 * helpers such as ComponentLocationHelper can reuse them for derived location types, while the get
 * methods create new local objects.
 */
namespace com.daltenor.oib.setupcenter.data
{
    public class FeederLocationHelper : TableLocationHelper
    {
        /// <summary>
        /// Which TableLocationHelper.set overload runs is chosen by argument order: here the local
        /// destination comes first, while in the method below the contract destination comes first.
        /// </summary>
        public static void setFeederLocation(FeederLocation destination, www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.FeederLocation feederLocation)
        {
            destination.feederId = feederLocation.FeederId;
            destination.feederType = feederLocation.FeederType;
            destination.track = feederLocation.Track;

            TableLocationHelper.set(destination, feederLocation);
        }
        public static void set(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.FeederLocation result, FeederLocation feederLocation)
        {
            result.FeederId = feederLocation.feederId;
            result.FeederType = feederLocation.feederType;
            result.Track = feederLocation.track;

            TableLocationHelper.set(result, feederLocation);
        }

        /// <summary>
        /// A null array gives null; otherwise each entry is converted by the single-item get below
        /// and keeps its index.
        /// </summary>
        internal static FeederLocation[] get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.FeederLocation[] feederLocation)
        {
            if (feederLocation == null)
            {
                return null;
            }
            else
            {
                FeederLocation[] result = new FeederLocation[feederLocation.Length];

                for (int k = 0; k < feederLocation.Length; k++)
                {
                    result[k] = get(feederLocation[k]);
                }
                return result;
            }
        }
        /// <summary>
        /// Repeats the copies made in setFeederLocation, but on a new object, and has no null
        /// check, so array entries must not be null.
        /// </summary>
        internal static FeederLocation get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.FeederLocation feederLocation)
        {
            FeederLocation output = new FeederLocation();

            output.feederId = feederLocation.FeederId;
            output.feederType = feederLocation.FeederType;
            output.track = feederLocation.Track;

            TableLocationHelper.set(output, feederLocation);
            return output;
        }
    }
}
