using System;

namespace com.daltenor.oib.traceability.data
{
    /// <summary>
    /// The consumption counts of a packaging unit.
    /// </summary>
    public class Consumption
    {
        public int accessTotal { get; set; }
        public String packagingUID { get; set; }
        public int rejectIdent { get; set; }
        public int rejectVacuum { get; set; }
        public int trackEmpty { get; set; }
    }
}
