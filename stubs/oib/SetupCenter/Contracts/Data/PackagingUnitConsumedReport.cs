// Stand-in for the bus SDK: Setup Center contract data, report of consumed packaging units.
using System;

namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class PackagingUnitConsumedReport
    {
        public string FactoryLocation { get; set; }
        public PackagingUnitLocation[] PackagingUnitLocations { get; set; }
        public PackagingUnit[] PackagingUnits { get; set; }
        public PackagingUnitLocation[] RemainingPackagingUnitLocations { get; set; }
        public DateTime TimeStamp { get; set; }
    }
}
