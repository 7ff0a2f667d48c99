/*
 * Plain property holder that locates a feeder track and its component by integer position fields
 * and names them by strings.
 */
using System;

namespace com.daltenor.oib.monitoring.data
{
    /// <summary>
    /// A feeder track with its component.
    /// </summary>
    public class TrackEntry
    {
        public String componentFullPath { get; set; }
        public String componentName { get; set; }
        public String componentShapeFullPath { get; set; }
        public String componentShapeName { get; set; }
        public int division { get; set; }
        public String feederLongType { get; set; }
        public String feederType { get; set; }
        public String feederTypeName { get; set; }
        public int level { get; set; }
        public int tableLocation { get; set; }
        public String tableTypeName { get; set; }
        public int tower { get; set; }
        public int track { get; set; }
        /// <summary>
        /// used is a string, not a bool, so its allowed values are not fixed by this type.
        /// </summary>
        public String used { get; set; }
    }
}
