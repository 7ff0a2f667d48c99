/*
 * Converts OIB splice events into local SpliceEvent objects, copying count, div, loc and track
 * without change, one at a time or as arrays.
 */
using System;

namespace com.daltenor.oib.traceability.data
{
    public class SpliceEventHelper
    {
        /// <summary>
        /// A null spliceEvent throws on member access.
        /// </summary>
        internal static SpliceEvent get(www.siplace.com.OIB._2009._03.Traceability.Contracts.Data.SpliceEvent spliceEvent)
        {
            return new SpliceEvent()
                {
                    count = spliceEvent.Count,
                    div = spliceEvent.Div,
                    loc = spliceEvent.Loc,
                    track = spliceEvent.Track
                };
        }
        /// <summary>
        /// A null array returns null, while an empty array gives an empty result. Elements keep
        /// their order.
        /// </summary>
        internal static SpliceEvent[] get(www.siplace.com.OIB._2009._03.Traceability.Contracts.Data.SpliceEvent[] spliceEvents)
        {
            if (spliceEvents == null)
            {
                return null;
            }

            var result = new SpliceEvent[spliceEvents.Length];

            for (int index = 0; index < spliceEvents.Length; index++)
            {
                result[index] = (get(spliceEvents[index]));
            }

            return result;
        }
    }
}
