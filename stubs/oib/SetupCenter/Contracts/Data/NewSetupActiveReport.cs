// Stand-in for the bus SDK: Setup Center contract data, report of a setup becoming active on a station.
using System;

namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class NewSetupActiveReport
    {
        public string FactoryLocation { get; set; }
        public string SetupName { get; set; }
        public string StationName { get; set; }
        public DateTime TimeStamp { get; set; }
    }
}
