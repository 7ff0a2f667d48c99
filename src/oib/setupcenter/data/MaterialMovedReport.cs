/*
 * Report holder that wraps an array of MaterialMoveData with a factory location and a timestamp.
 */
using System;

namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// Material movements.
    /// </summary>
    public class MaterialMovedReport
    {
        public String factoryLocation { get; set; }
        public MaterialMoveData[] materialMovementData { get; set; }
        public DateTime timeStamp { get; set; }
    }
}
