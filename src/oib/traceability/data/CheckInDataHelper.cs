/*
 * Copies an OIB traceability check-in record into the local CheckInData type, carrying its six
 * values across under lower-case names.
 */
using com.daltenor.oib.monitoring.data;
using www.siplace.com.OIB._2009._03.Traceability.Contracts.Data;

namespace com.daltenor.oib.traceability.data
{
    public class CheckInDataHelper
    {

        /// <summary>
        /// A null cid throws when its first member is read. The values are not converted in any
        /// way.
        /// </summary>
        internal static CheckInData get(www.siplace.com.OIB._2009._03.Traceability.Contracts.Data.CheckInData cid)
        {
           return new CheckInData()
                {
                    boardID = cid.BoardID,
                    checkInErrorCode = cid.CheckInErrorCode,
                    criticalMSDExpireDate = cid.CriticalMSDExpireDate,
                    lineName = cid.LineName,
                    recipe = cid.Recipe,
                    scanTime = cid.ScanTime
                };
        }
    }
}
