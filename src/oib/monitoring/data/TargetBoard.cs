/*
 * Plain property holder; lotSize is the only number, and all other fields are strings that stay
 * null until set.
 */
using System;

namespace com.daltenor.oib.monitoring.data
{
    /// <summary>
    /// A board a recipe produces.
    /// </summary>
    public class TargetBoard
    {
        public String boardFullPath { get; set; }
        public String boardName { get; set; }
        public String boardSideString { get; set; }
        public int lotSize { get; set; }
        public String orderId { get; set; }
        public String subConveyor { get; set; }
    }
}
