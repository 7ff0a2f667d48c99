/*
 * Plain property holder for one board result. The numbers and times are value types, so unset ones
 * read as 0 or DateTime.MinValue instead of null.
 */
using System;

namespace com.daltenor.oib.monitoring.data
{
    /// <summary>
    /// One processed board.
    /// </summary>
    public class ProcessedBoard
    {
        public String barcode { get; set; }
        public String boardFullPath { get; set; }
        public String boardName { get; set; }
        public int boardNumber { get; set; }
        public String boardSide { get; set; }
        /// <summary>
        /// Two build times held as separate doubles, not as an array.
        /// </summary>
        public double buildTimePa1 { get; set; }
        public double buildTimePa2 { get; set; }
        public String conveyor { get; set; }
        public int panelCount { get; set; }
        public DateTime stationTime { get; set; }
        public String status { get; set; }
        public String subConveyor { get; set; }
    }
}
