// Stand-in for the bus SDK: Setup Center contract data, report of placed feeders.
using System;

namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class FeederPlacedReport
    {
        public string FactoryLocation { get; set; }
        public FeederLocation[] FeederLocations { get; set; }
        public DateTime TimeStamp { get; set; }
    }
}
