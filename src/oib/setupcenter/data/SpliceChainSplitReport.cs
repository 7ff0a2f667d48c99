using System;

namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// Splice chains that were split.
    /// </summary>
    public class SpliceChainSplitReport
    {
        public String factoryLocation { get; set; }
        public SpliceChainSplit[] spliceChainSplitList { get; set; }
        public DateTime timeStamp { get; set; }
    }
}
