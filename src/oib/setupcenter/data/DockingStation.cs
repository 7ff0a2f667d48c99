using System;

namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// A docking station of a table.
    /// </summary>
    public class DockingStation
    {
        public String dockingStationId { get; set; }
    }
}
