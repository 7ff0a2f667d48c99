using System;

namespace com.daltenor.oib.linecontrol.data
{
    /// <summary>
    /// A production schedule of a line and its elements.
    /// </summary>
    public class ProductionSchedule
    {
        public String name { get; set; }
        public String lineName { get; set; }
        public ProductionScheduleElement[] productionScheduleElements { get; set; }
    }
}
