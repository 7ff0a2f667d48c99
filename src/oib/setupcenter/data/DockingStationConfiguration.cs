namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// The docking stations of the setup center.
    /// </summary>
    public class DockingStationConfiguration
    {
        public DockingStation[] dockingStations { get; set; }
    }
}
