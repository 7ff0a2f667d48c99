using System;

namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// Where a table is: machine, location, docking station and state.
    /// </summary>
    public class TableLocation
    {
        public DockingStation dockingStation { get; set; }
        public int location { get; set; }
        public MachineLocator machine { get; set; }
        public String tableId { get; set; }
        public int tableState { get; set; }
        public String device { get; set; }
    }
}
