namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// A splice chain split into a remaining and a split packaging unit.
    /// </summary>
    public class SpliceChainSplit
    {
        public PackagingUnit remaining { get; set; }
        public PackagingUnit split { get; set; }
    }
}
