namespace com.daltenor.oib.traceability.data
{
    /// <summary>
    /// A feeder position with its packaging units.
    /// </summary>
    public class Position
    {
        public int div { get; set; }
        public int level { get; set; }
        public PackagingUnit[] packagingUnits { get; set; }
        public int tower { get; set; }
        public int track { get; set; }
    }
}
