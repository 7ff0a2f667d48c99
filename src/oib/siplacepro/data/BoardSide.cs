namespace com.daltenor.oib.siplacepro.data
{
    /// <summary>
    /// The placements and child panels of one board side.
    /// </summary>
    public class BoardSide
    {
        public Placement[] placements { get; set; }
        public PanelMatrix[] childpanels { get; set; }
    }
}
