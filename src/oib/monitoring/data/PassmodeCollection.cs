namespace com.daltenor.oib.monitoring.data
{
    /// <summary>
    /// The passmode states of a station.
    /// </summary>
    public class PassmodeCollection : MonitoringData
    {
        public PassmodeLocation[] passmodeStates { get; set; }
        public Station station { get; set; }
    }
}
