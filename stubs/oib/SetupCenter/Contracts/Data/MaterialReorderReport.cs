// Stand-in for the bus SDK: Setup Center contract data, report of a material reorder.
using System;

namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class MaterialReorderReport
    {
        public string FactoryLocation { get; set; }
        public MaterialReorderData Reorders { get; set; }
        public DateTime TimeStamp { get; set; }
    }
}
