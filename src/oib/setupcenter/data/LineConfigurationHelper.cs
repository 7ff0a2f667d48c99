/*
 * Converts contract line configurations, singly or as arrays, into local objects that hold the
 * line name and its machines, with the machines converted by MachineLocatorHelper.
 */
namespace com.daltenor.oib.setupcenter.data
{
    public class LineConfigurationHelper
    {
        /// <summary>
        /// Null gives null, so a contract array with null entries keeps nulls in the same slots.
        /// </summary>
        internal static LineConfiguration get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.LineConfiguration lineConfiguration)
        {
            if (lineConfiguration == null)
            {
                return null;
            }
            else
            {
                return new LineConfiguration()
                {
                    lineName = lineConfiguration.LineName,
                    machines = MachineLocatorHelper.get(lineConfiguration.Machines),
                };
            }
        }

        /// <summary>
        /// A null array gives null and an empty array gives an empty one.
        /// </summary>
        internal static LineConfiguration[] get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.LineConfiguration[] lineConfiguration)
        {
            if (lineConfiguration == null)
            {
                return null;
            }
            else
            {
                LineConfiguration[] result = new LineConfiguration[lineConfiguration.Length];

                for (int i = 0; i < lineConfiguration.Length; i++)
                {
                    result[i] = get(lineConfiguration[i]);
                }
                return result;
            }
        }
    }
}
