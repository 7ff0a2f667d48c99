namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// A component position on a feeder.
    /// </summary>
    public class ComponentLocation : FeederLocation
    {
        public int division { get; set; }
        public int level { get; set; }
        public int stationTrack { get; set; }
        public int tower { get; set; }
    }
}
