using System;

namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// What one conveyor of the line produces after a changeover.
    /// </summary>
    public class ConveyorInfo
    {
        public String lineJobGuid { get; set; }
        public String orderId { get; set; }
        public String recipeName { get; set; }
        public com.daltenor.oib.siplacepro.data.Board board { get; set; }
        public String boardSide { get; set; }
    }
}
