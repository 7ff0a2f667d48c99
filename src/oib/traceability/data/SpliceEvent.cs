namespace com.daltenor.oib.traceability.data
{
    /// <summary>
    /// A splice count at a feeder position.
    /// </summary>
    public class SpliceEvent
    {
        public int count { get; set; }
        public int div { get; set; }
        public int loc { get; set; }
        public int track { get; set; }
    }
}
