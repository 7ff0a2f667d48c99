/*
 * Maps monitoring proxy pickup errors, each with its track entry, into local PickupError arrays.
 */
using System.Collections.Generic;
using BM = Asm.As.Oib.Monitoring.Proxy.Business.Objects;

namespace com.daltenor.oib.monitoring.data
{
    public class PickupErrorHelper
    {
        /// <summary>
        /// A null list gives null and an empty list gives an empty array. Null elements stay null
        /// at the same index.
        /// </summary>
        internal static com.daltenor.oib.monitoring.data.PickupError[] get(List<BM.PickupError> list)
        {
            if (list == null)
            {
                return null;
            }

            if (list.Count == 0)
            {
                return new com.daltenor.oib.monitoring.data.PickupError[] { };
            }

            com.daltenor.oib.monitoring.data.PickupError[] array = new com.daltenor.oib.monitoring.data.PickupError[list.Count];

            for (int i = 0; i < list.Count; i++)
            {
                array[i] = PickupErrorHelper.get(list[i]);
            }

            return array;
        }

        /// <summary>
        /// Copies the error fields one to one and returns null for a null input.
        /// </summary>
        static com.daltenor.oib.monitoring.data.PickupError get(BM.PickupError pickupError)
        {
            if (pickupError == null)
            {
                return null;
            }

            // The nested track entry goes through TrackEntryHelper, so a missing track entry stays
            // null.
            return new com.daltenor.oib.monitoring.data.PickupError
            {
                errorDescription = pickupError.ErrorDescription,
                errorType = pickupError.ErrorType,
                gantry = pickupError.Gantry,
                head = pickupError.Head,
                nozzle = pickupError.Nozzle,
                segment = pickupError.Segment,
                stationTime = pickupError.StationTime,
                trackEntry = TrackEntryHelper.get(pickupError.TrackEntry)
            };
        }
    }
}
