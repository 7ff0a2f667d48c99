using System;

namespace com.daltenor.oib.traceability.data
{
    /// <summary>
    /// An error reason and its source.
    /// </summary>
    public class ReasonStruct
    {
        public String reason { get; set; }
        public String source { get; set; }
    }
}
