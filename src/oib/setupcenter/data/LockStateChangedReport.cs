using System;

namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// Packaging units whose lock state changed.
    /// </summary>
    public class LockStateChangedReport
    {
        public String factoryLocation { get; set; }
        public PackagingUnit[] packagingUnits { get; set; }
        public DateTime timeStamp { get; set; }
    }
}
