/*
 * Report holder with three separate arrays: consumed units, packaging unit locations and remaining
 * locations, each null until assigned.
 */
using System;

namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// Consumed packaging units and where they were.
    /// </summary>
    public class PackagingUnitConsumedReport
    {
        public String factoryLocation { get; set; }
        public PackagingUnit[] packagingUnits { get; set; }
        public DateTime timeStamp { get; set; }
        public PackagingUnitLocation[] packagingUnitLocations { get; set; }
        public PackagingUnitLocation[] remainingPackagingUnitLocations { get; set; }
    }
}
