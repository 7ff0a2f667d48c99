/*
 * Plain property holder for one schedule job.
 */
using System;

namespace com.daltenor.oib.linecontrol.data
{
    /// <summary>
    /// One job of a production schedule.
    /// </summary>
    public class ProductionScheduleElement
    {
        public int id { get; set; }
        public int lotSize { get; set; }
        public String orderId { get; set; }
        public String recipe { get; set; }
        public String orderId2 { get; set; }
        /// <summary>
        /// Its type is named with a fully qualified path from another namespace, unlike the other
        /// properties.
        /// </summary>
        public Asm.As.Oib.SiplacePro.LineControl.Contracts.ConveyorLanes nLanes { get; set; }
    }
}
