/*
 * Same shape as the created and updated reports; only the class name tells the deletion apart.
 */
using System;

namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// Packaging units deleted.
    /// </summary>
    public class PackagingUnitDeletedReport
    {
        public String factoryLocation { get; set; }
        public PackagingUnitManagementData[] packagingUnitManagementDataList { get; set; }
        public DateTime timeStamp { get; set; }
    }
}
