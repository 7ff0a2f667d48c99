using System;

namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// A table with the states of its component locations.
    /// </summary>
    public class Table
    {
        public ComponentLocationState[] componentLocationStates { get; set; }
        public String tableID { get; set; }
        public String tableType { get; set; }
    }
}
