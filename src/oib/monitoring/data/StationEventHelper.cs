/*
 * Maps monitoring proxy station events into local StationEvent arrays, with each enum stored by
 * its name.
 */
using System.Collections.Generic;
using BM = Asm.As.Oib.Monitoring.Proxy.Business.Objects;

namespace com.daltenor.oib.monitoring.data
{
    public class StationEventHelper
    {
        /// <summary>
        /// A null list gives null and an empty list gives an empty array. A null element stays null
        /// at its index.
        /// </summary>
        internal static com.daltenor.oib.monitoring.data.StationEvent[] get(List<BM.StationEvent> list)
        {
            if (list == null)
            {
                return null;
            }

            if (list.Count == 0)
            {
                return new com.daltenor.oib.monitoring.data.StationEvent[] { };
            }

            com.daltenor.oib.monitoring.data.StationEvent[] array = new com.daltenor.oib.monitoring.data.StationEvent[list.Count];

            for (int i = 0; i < list.Count; i++)
            {
                array[i] = StationEventHelper.get(list[i]);
            }

            return array;
        }

        /// <summary>
        /// Conveyor, processing mode, event type and subConveyor are turned into names, and the
        /// area and time are copied. A null input gives null.
        /// </summary>
        static com.daltenor.oib.monitoring.data.StationEvent get(BM.StationEvent stationEvent)
        {
            if (stationEvent == null)
            {
                return null;
            }

            return new com.daltenor.oib.monitoring.data.StationEvent
            {
                conveyor = stationEvent.Conveyor.ToString(),
                processingArea = stationEvent.ProcessingArea,
                processingMode = stationEvent.ProcessingMode.ToString(),
                stationEventType = stationEvent.StationEventType.ToString(),
                stationTime = stationEvent.StationTime,
                subConveyor = stationEvent.SubConveyor.ToString()

            };
        }
    }
}
