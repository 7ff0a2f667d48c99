// Stand-in for the bus SDK: Setup Center contract data, report of changed lock states.
using System;

namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class LockStateChangedReport
    {
        public string FactoryLocation { get; set; }
        public PackagingUnit[] PackagingUnits { get; set; }
        public DateTime TimeStamp { get; set; }
    }
}
