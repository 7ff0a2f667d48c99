using System;

namespace com.daltenor.oib.monitoring.data
{
    /// <summary>
    /// A station state change in one processing area.
    /// </summary>
    public class StateTransition
    {
        public int processingArea { get; set; }
        public String stationState { get; set; }
    }
}
