namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// The result of a packaging unit call of the setup center.
    /// </summary>
    public class PackagingUnitResult
    {
        public PackagingUnitResultMessage[] messages { get; set; }
        public PackagingUnit packagingUnit { get; set; }
        public int resultState { get; set; }
    }
}
