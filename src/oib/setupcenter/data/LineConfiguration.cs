using System;

namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// A line and its machines.
    /// </summary>
    public class LineConfiguration
    {
        public String lineName { get; set; }
        public MachineLocator[] machines { get; set; }
    }
}
