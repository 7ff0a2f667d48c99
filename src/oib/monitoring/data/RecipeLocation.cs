namespace com.daltenor.oib.monitoring.data
{
    /// <summary>
    /// The recipe active at one location.
    /// </summary>
    public class RecipeLocation : ProcessingLocationAddress
    {
        public Recipe recipe { get; set; }
    }
}
