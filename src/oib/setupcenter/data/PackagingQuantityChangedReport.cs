/*
 * Holds a report as plain settable properties: the factory location, one quantity entry per
 * changed packaging unit and a time stamp.
 */
using System;

namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// Packaging units whose quantity changed.
    /// </summary>
    public class PackagingQuantityChangedReport
    {
        public String factoryLocation { get; set; }
        public PackagingUnitQuantityData[] packagingUnitQuantities { get; set; }
        public DateTime timeStamp { get; set; }
    }
}
