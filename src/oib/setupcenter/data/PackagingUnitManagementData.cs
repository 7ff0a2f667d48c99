using System;

namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// A packaging unit created, updated or deleted, with time and source.
    /// </summary>
    public class PackagingUnitManagementData
    {
        public DateTime DateTime { get; set; }
        public PackagingUnit packagingUnit { get; set; }
        public String source { get; set; }
    }
}
