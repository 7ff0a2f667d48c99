// Stand-in for the bus SDK: traceability contract data, a panel of the board.
namespace www.siplace.com.OIB._2009._03.Traceability.Contracts.Data
{
    public class Panel
    {
        public bool Omit { get; set; }
        public PanelPackaging[] Packagings { get; set; }
        public string PanelID { get; set; }
        public string PanelName { get; set; }
    }
}
