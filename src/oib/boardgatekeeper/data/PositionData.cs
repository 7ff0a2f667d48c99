using System;

namespace com.daltenor.oib.boardgatekeeper.data
{
    /// <summary>
    /// Where a board is: line, machine and conveyor.
    /// </summary>
    public class PositionData
    {
        public String bcrSide { get; set; }
        public String conveyor { get; set; }
        public String machineName { get; set; }
        public String line { get; set; }
        public String origin { get; set; }
        public String subConveyor { get; set; }
    }
}
