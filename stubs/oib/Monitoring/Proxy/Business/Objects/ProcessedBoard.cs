// Stand-in for the bus SDK: one board a station processed.
using System;
using Asm.As.Oib.Monitoring.Proxy.Business.Types;

namespace Asm.As.Oib.Monitoring.Proxy.Business.Objects
{
    /// <summary>
    /// One processed board, held as plain settable properties with no checks.
    /// </summary>
    public class ProcessedBoard
    {
        public string Barcode { get; set; }
        public string BoardFullPath { get; set; }
        public string BoardName { get; set; }
        public int BoardNumber { get; set; }
        public string BoardSide { get; set; }
        public double BuildTimePa1 { get; set; }
        public double BuildTimePa2 { get; set; }
        public Conveyor Conveyor { get; set; }
        public int PanelCount { get; set; }
        public DateTime StationTime { get; set; }
        public BoardStatus Status { get; set; }
        public SubConveyor SubConveyor { get; set; }
    }
}
