// Stand-in for the bus SDK: traceability contract data, the check-in of a board.
using System;

namespace www.siplace.com.OIB._2009._03.Traceability.Contracts.Data
{
    public class CheckInData
    {
        public string BoardID { get; set; }
        public int CheckInErrorCode { get; set; }
        public DateTime CriticalMSDExpireDate { get; set; }
        public string LineName { get; set; }
        public string Recipe { get; set; }
        public DateTime ScanTime { get; set; }
    }
}
