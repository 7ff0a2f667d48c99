namespace com.daltenor.oib.monitoring.data
{
    /// <summary>
    /// The recipes active at a set of locations.
    /// </summary>
    public class RecipeCollection : MonitoringData
    {
        public RecipeLocation[] recipeLocations { get; set; }
    }
}
