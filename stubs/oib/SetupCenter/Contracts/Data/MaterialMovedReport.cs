// Stand-in for the bus SDK: Setup Center contract data, report of material movements.
using System;

namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class MaterialMovedReport
    {
        public string FactoryLocation { get; set; }
        public MaterialMoveData[] MaterialMovementData { get; set; }
        public DateTime TimeStamp { get; set; }
    }
}
