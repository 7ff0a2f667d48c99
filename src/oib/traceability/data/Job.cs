using System;

namespace com.daltenor.oib.traceability.data
{
    /// <summary>
    /// A job of a traceability record.
    /// </summary>
    public class Job
    {
        public String boardName { get; set; }
        public String boardSide { get; set; }
        public String orderID { get; set; }
        public String recipe { get; set; }
        public String setup { get; set; }
    }
}
