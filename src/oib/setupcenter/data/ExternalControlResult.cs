namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// The answer for one packaging unit the setup center asked to control.
    /// </summary>
    public class ExternalControlResult
    {
        public ExternalControlResultMessage[] messages { get; set; }
        public PackagingUnit packagingUnit { get; set; }
        public int resultState { get; set; }
    }
}
