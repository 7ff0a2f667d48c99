using System;

namespace com.daltenor.oib.linecontrol.data
{
    /// <summary>
    /// The line control status of one conveyor of a station.
    /// </summary>
    public class LineControlConveyorStatus
    {
        public int abortedBoards { get; set; }
        public String boardName { get; set; }
        public String boardSide { get; set; }
        public DateTime lastDownloadedRecipeTimeStamp { get; set; }
        public int lotSize { get; set; }
        public String lotSizeMode { get; set; }
        public String processState { get; set; }
        public int processedBoards { get; set; }
        public String recipeName { get; set; }
    }
}
