/*
 * Maps monitoring proxy state transitions into local StateTransition arrays.
 */
using System.Collections.Generic;
using BM = Asm.As.Oib.Monitoring.Proxy.Business.Objects;

namespace com.daltenor.oib.monitoring.data
{
    public class StateTransitionHelper
    {
        /// <summary>
        /// A null list gives null and an empty list gives an empty array. A null element stays null
        /// at its index.
        /// </summary>
        internal static com.daltenor.oib.monitoring.data.StateTransition[] get(List<BM.StateTransition> list)
        {
            if (list == null)
            {
                return null;
            }

            if (list.Count == 0)
            {
                return new com.daltenor.oib.monitoring.data.StateTransition[] { };
            }

            com.daltenor.oib.monitoring.data.StateTransition[] array = new com.daltenor.oib.monitoring.data.StateTransition[list.Count];

            for (int i = 0; i < list.Count; i++)
            {
                array[i] = StateTransitionHelper.get(list[i]);
            }

            return array;
        }

        /// <summary>
        /// Keeps the processing area and stores the station state enum by its name.
        /// </summary>
        static com.daltenor.oib.monitoring.data.StateTransition get(BM.StateTransition stateTransition)
        {
            if (stateTransition == null)
            {
                return null;
            }

            return new com.daltenor.oib.monitoring.data.StateTransition
            {
                processingArea = stateTransition.ProcessingArea,
                stationState = stateTransition.StationState.ToString()
            };
        }

    }
}
