// Stand-in for the bus SDK: line control: the status of one conveyor of a station.
using System;

namespace Asm.As.Oib.SiplacePro.LineControl.Contracts.Data
{
    public class LineControlConveyorStatus
    {
        public int AbortedBoards { get; set; }
        public string BoardName { get; set; }
        public string BoardSide { get; set; }
        public DateTime LastDownloadedRecipeTimeStamp { get; set; }
        public int LotSize { get; set; }
        public string LotSizeMode { get; set; }
        public string ProcessState { get; set; }
        public int ProcessedBoards { get; set; }
        public string RecipeName { get; set; }
    }
}
