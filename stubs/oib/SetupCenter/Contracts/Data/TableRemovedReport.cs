// Stand-in for the bus SDK: Setup Center contract data, report of removed tables.
using System;

namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class TableRemovedReport
    {
        public string FactoryLocation { get; set; }
        public TableLocation[] TableLocations { get; set; }
        public DateTime TimeStamp { get; set; }
    }
}
