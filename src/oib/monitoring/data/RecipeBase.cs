namespace com.daltenor.oib.monitoring.data
{
    /// <summary>
    /// Monitoring data about a station's recipe.
    /// </summary>
    public class RecipeBase : MonitoringData
    {
        public Station station { get; set; }
    }
}
