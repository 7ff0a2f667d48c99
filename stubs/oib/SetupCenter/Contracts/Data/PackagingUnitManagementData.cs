// Stand-in for the bus SDK: Setup Center contract data, a created, updated or deleted packaging unit.
using System;

namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class PackagingUnitManagementData
    {
        public DateTime Date { get; set; }
        public PackagingUnit PackagingUnit { get; set; }
        public string Source { get; set; }
    }
}
