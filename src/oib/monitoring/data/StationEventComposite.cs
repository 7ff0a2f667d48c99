/*
 * Extends StationBase with the event's conveyor, processing area, mode, type and time, plus an
 * array of state transitions.
 */
using System;

namespace com.daltenor.oib.monitoring.data
{
    /// <summary>
    /// A station event with its state transitions.
    /// </summary>
    public class StationEventComposite : StationBase
    {
        public String conveyor { get; set; }
        public int processingArea { get; set; }
        public String processingMode { get; set; }
        public String stationEventType { get; set; }
        /// <summary>
        /// Null until assigned, not an empty array.
        /// </summary>
        public StateTransition[] stateTransitions { get; set; }
        public DateTime stationTime { get; set; }
        public String subConveyor { get; set; }
    }
}
