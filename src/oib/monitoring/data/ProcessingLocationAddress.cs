using System;

namespace com.daltenor.oib.monitoring.data
{
    /// <summary>
    /// Conveyor, processing area and sub-conveyor of a location.
    /// </summary>
    public class ProcessingLocationAddress
    {
        public String conveyor { get; set; }
        public int processingArea { get; set; }
        public String subConveyor { get; set; }
    }
}
