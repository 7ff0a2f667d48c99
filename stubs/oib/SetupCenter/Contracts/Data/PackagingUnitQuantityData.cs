// Stand-in for the bus SDK: Setup Center contract data, a quantity change of a packaging unit.
using System;

namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class PackagingUnitQuantityData
    {
        public ComponentLocation ComponentLocation { get; set; }
        public DateTime Date { get; set; }
        public PackagingUnit PackagingUnit { get; set; }
        public int QuanityCorrection { get; set; }
        public string Source { get; set; }
        public string StationQuantityChangeReason { get; set; }
    }
}
