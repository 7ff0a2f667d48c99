// Stand-in for the bus SDK: Setup Center contract data, one material reorder.
using System;

namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class MaterialReorderData
    {
        public string Component { get; set; }
        public ComponentLocation ComponentLocation { get; set; }
        public string Line { get; set; }
        public DateTime TimeStamp { get; set; }
    }
}
