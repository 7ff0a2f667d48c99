// Stand-in for the bus SDK: Setup Center contract data, one material movement.
using System;

namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class MaterialMoveData
    {
        public int Action { get; set; }
        public string Line { get; set; }
        public PackagingUnitLocation PackagingUnitLocation { get; set; }
        public string Setup { get; set; }
        public string Source { get; set; }
        public DateTime TimeStamp { get; set; }
    }
}
