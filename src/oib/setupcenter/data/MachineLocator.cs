using System;

namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// Names a machine and its line.
    /// </summary>
    public class MachineLocator
    {
        public String machineId { get; set; }
        public String machineName { get; set; }
        public String lineName { get; set; }
        public String machineType { get; set; }
    }
}
