namespace com.daltenor.oib.siplacepro.data
{
    /// <summary>
    /// The board elements of a board or recipe.
    /// </summary>
    public class PlacementInfo
    {
        public BoardElement[] boardElements { get; set; }
    }
}
