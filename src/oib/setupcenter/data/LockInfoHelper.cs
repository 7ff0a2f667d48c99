/*
 * Converts lock information in both directions, singly and as arrays, copying the date, message,
 * reason and source. The array methods allocate a result of the input's length and fill each index
 * with the matching single-item overload, which is chosen by the element type.
 */
using com.daltenor.oib.setupcenter.data;

namespace com.daltenor.oib.setupcenter.data
{
    public class LockInfoHelper
    {
        /// <summary>
        /// The loop is bounded by the result length, which equals lockInfos.Length because the
        /// array was sized from it.
        /// </summary>
        internal static www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.LockInfo[] get(LockInfo[] lockInfos)
        {
            if (lockInfos == null)
            {
                return null;
            }
            else
            {
                www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.LockInfo[] result = new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.LockInfo[lockInfos.Length];

                for (int i = 0; i < result.Length; i++)
                {
                    result[i] = get(lockInfos[i]);
                }
                return result;
            }
        }

        /// <summary>
        /// Neither single-item overload checks for null, so the arrays passed in must contain no
        /// null entries.
        /// </summary>
        internal static www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.LockInfo get(LockInfo lockInfo)
        {
            return new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.LockInfo()
            {
                Date = lockInfo.Date,
                Message = lockInfo.message,
                Reason = lockInfo.reason,
                Source = lockInfo.source,
            };
        }

        internal static LockInfo[] get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.LockInfo[] lockInfo)
        {
            if (lockInfo == null)
            {
                return null;
            }
            else
            {
                LockInfo[] result = new LockInfo[lockInfo.Length];

                for (int i = 0; i < lockInfo.Length; i++)
                {
                    result[i] = get(lockInfo[i]);
                }
                return result;
            }
        }

        /// <summary>
        /// Date keeps the same member name on both sides, while the other three members switch
        /// between capitalized and lower-case names.
        /// </summary>
        internal static LockInfo get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.LockInfo lockInfo)
        {
            return new LockInfo()
            {
                Date = lockInfo.Date,
                message = lockInfo.Message,
                reason = lockInfo.Reason,
                source = lockInfo.Source,
            };
        }
    }
}
