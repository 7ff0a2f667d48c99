/*
 * Converts OIB job records, one at a time or in arrays, into local Job objects that carry the
 * board name and side, order ID, recipe and setup.
 */
using www.siplace.com.OIB._2009._03.Traceability.Contracts.Data;

namespace com.daltenor.oib.traceability.data
{
    public class JobHelper
    {
        private string boardName { get; set; }

        private string boardSide { get; set; }

        private string orderID { get; set; }

        private string recipe { get; set; }

        private string setup { get; set; }

        /// <summary>
        /// All five strings are copied as they are, and a null job throws NullReferenceException.
        /// </summary>
        internal static Job get(www.siplace.com.OIB._2009._03.Traceability.Contracts.Data.Job job)
        {
            return new Job()
                {
                    boardName = job.BoardName,
                    boardSide = job.BoardSide,
                    orderID = job.OrderID,
                    recipe = job.Recipe,
                    setup = job.Setup
                };
        }

        /// <summary>
        /// A null array returns null rather than an empty array, so callers have to handle both
        /// cases. Length and order are kept.
        /// </summary>
        internal static Job[] get(www.siplace.com.OIB._2009._03.Traceability.Contracts.Data.Job[] jobs)
        {
            if (jobs == null)
            {
                return null;
            }

            var result = new Job[jobs.Length];

            for (int index = 0; index < jobs.Length; index++)
            {
                result[index] = (get(jobs[index]));
            }

            return result;
        }
    }
}
