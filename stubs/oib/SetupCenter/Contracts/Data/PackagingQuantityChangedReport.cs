// Stand-in for the bus SDK: Setup Center contract data, report of packaging quantity changes.
using System;

namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class PackagingQuantityChangedReport
    {
        public string FactoryLocation { get; set; }
        public PackagingUnitQuantityData[] PackagingUnitQuantities { get; set; }
        public DateTime TimeStamp { get; set; }
    }
}
