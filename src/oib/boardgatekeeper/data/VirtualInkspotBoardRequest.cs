using System;

namespace com.daltenor.oib.boardgatekeeper.data
{
    /// <summary>
    /// A board gatekeeper request with its data, recipe and (once answered) result.
    /// </summary>
    public class VirtualInkspotBoardRequest
    {
        public BoardRequestData boardRequestData { get; set; }
        public BoardRequestResult boardRequestResult { get; set; }
        public String recipeFullPath { get; set; }
    }
}
