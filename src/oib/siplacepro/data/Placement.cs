/*
 * Plain property holder; omit defaults to false and both strings to null until set.
 */
using System;

namespace com.daltenor.oib.siplacepro.data
{
    /// <summary>
    /// A component placement.
    /// </summary>
    public class Placement
    {
        public String refDesignator { get; set; }
        public String componentName { get; set; }
        public bool omit { get; set; }
    }
}
