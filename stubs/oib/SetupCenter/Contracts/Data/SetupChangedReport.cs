// Stand-in for the bus SDK: Setup Center contract data, report of a changed setup.
using System;

namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class SetupChangedReport
    {
        public string FactoryLocation { get; set; }
        public ComponentLocationState[] ComponentLocationStates { get; set; }
        public DateTime TimeStamp { get; set; }
    }
}
