// Stand-in for the bus SDK: Setup Center contract data, report of created packaging units.
using System;

namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class PackagingUnitCreatedReport
    {
        public string FactoryLocation { get; set; }
        public PackagingUnitManagementData[] PackagingUnitManagementDataList { get; set; }
        public DateTime TimeStamp { get; set; }
    }
}
