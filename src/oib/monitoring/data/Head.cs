/*
 * Plain property holder for one head; bypassed defaults to false and both numbers to 0 until set.
 */
using System;

namespace com.daltenor.oib.monitoring.data
{
    /// <summary>
    /// A placement head.
    /// </summary>
    public class Head
    {
        public bool bypassed { get; set; }
        public int gantryNumber { get; set; }
        public int headNumber { get; set; }
        public String headType { get; set; }
    }
}
