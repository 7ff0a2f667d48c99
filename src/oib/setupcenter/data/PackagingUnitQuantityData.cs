/*
 * Plain property holder that ties a quantity change to a unit and its component location.
 */
using System;

namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// A quantity change of one packaging unit.
    /// </summary>
    public class PackagingUnitQuantityData
    {
        public ComponentLocation componentLocation { get; set; }
        public DateTime date { get; set; }
        public PackagingUnit packagingUnit { get; set; }
        /// <summary>
        /// A signed int, so the change may be negative or zero.
        /// </summary>
        public int quanityCorrection { get; set; }
        public String source { get; set; }
        public String stationQuantityChangeReason { get; set; }
    }
}
