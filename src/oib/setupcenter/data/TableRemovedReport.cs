/*
 * Same fields as the table placed report, distinguished only by its class.
 */
using System;

namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// Tables removed from machines.
    /// </summary>
    public class TableRemovedReport
    {
        public String factoryLocation { get; set; }
        public TableLocation[] tableLocations { get; set; }
        public DateTime timeStamp { get; set; }
    }
}
