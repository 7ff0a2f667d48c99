// Stand-in for the bus SDK: Setup Center contract data, one lock on a packaging unit.
using System;

namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class LockInfo
    {
        public DateTime Date { get; set; }
        public string Message { get; set; }
        public string Reason { get; set; }
        public string Source { get; set; }
    }
}
