/*
 * Report holder with the same fields as the created report: a location, an array of management
 * data, and a timestamp.
 */
using System;

namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// Packaging units updated.
    /// </summary>
    public class PackagingUnitUpdatedReport
    {
        public String factoryLocation { get; set; }
        public PackagingUnitManagementData[] packagingUnitManagementDataList { get; set; }
        public DateTime timeStamp { get; set; }
    }
}
