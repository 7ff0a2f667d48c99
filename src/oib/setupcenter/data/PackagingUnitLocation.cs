namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// A packaging unit and the component location it is placed at.
    /// </summary>
    public class PackagingUnitLocation
    {
        public ComponentLocation componentLocation { get; set; }
        public PackagingUnit packagingUnit { get; set; }
    }
}
