using System;

namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// Component location states after a setup change.
    /// </summary>
    public class SetupChangedReport
    {
        public ComponentLocationState[] componentLocationStates { get; set; }
        public String factoryLocation { get; set; }
        public DateTime timeStamp { get; set; }
    }
}
