/*
 * Report holder that lists created units as PackagingUnitManagementData entries, not as
 * PackagingUnit objects, plus a location and a timestamp.
 */
using System;

namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// Packaging units created.
    /// </summary>
    public class PackagingUnitCreatedReport
    {
        public String factoryLocation { get; set; }
        public PackagingUnitManagementData[] packagingUnitManagementDataList { get; set; }
        public DateTime timeStamp { get; set; }
    }
}
