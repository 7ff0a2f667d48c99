/*
 * Maps monitoring proxy used-detail counters, each with its track entry, into local UsedDetail
 * arrays.
 */
using System.Collections.Generic;
using BM = Asm.As.Oib.Monitoring.Proxy.Business.Objects;

namespace com.daltenor.oib.monitoring.data
{
    public class UsedDetailHelper
    {
        /// <summary>
        /// The access and reject counts are copied as they are. The nested track entry goes through
        /// TrackEntryHelper, so a missing entry stays null.
        /// </summary>
        static com.daltenor.oib.monitoring.data.UsedDetail get(BM.UsedDetail usedDetail)
        {
            if (usedDetail == null)
            {
                return null;
            }

            return new com.daltenor.oib.monitoring.data.UsedDetail
            {
                accessTotal = usedDetail.AccessTotal,
                rejectIdent = usedDetail.RejectIdent,
                rejectVacuum = usedDetail.RejectVacuum,
                trackEntry = TrackEntryHelper.get(usedDetail.TrackEntry)
            };
        }

        /// <summary>
        /// A null list gives null and an empty list gives an empty array. Null elements stay null
        /// at their index.
        /// </summary>
        internal static com.daltenor.oib.monitoring.data.UsedDetail[] get(List<BM.UsedDetail> list)
        {
            if (list == null)
            {
                return null;
            }

            if (list.Count == 0)
            {
                return new com.daltenor.oib.monitoring.data.UsedDetail[] { };
            }

            com.daltenor.oib.monitoring.data.UsedDetail[] array = new com.daltenor.oib.monitoring.data.UsedDetail[list.Count];

            for (int i = 0; i < list.Count; i++)
            {
                array[i] = UsedDetailHelper.get(list[i]);
            }

            return (array);
        }

    }
}
