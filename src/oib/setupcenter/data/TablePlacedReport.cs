/*
 * Report holder: a factory location, the affected table locations as an array, and a timestamp.
 */
using System;

namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// Tables placed on machines.
    /// </summary>
    public class TablePlacedReport
    {
        public String factoryLocation { get; set; }
        public TableLocation[] tableLocations { get; set; }
        public DateTime timeStamp { get; set; }
    }
}
