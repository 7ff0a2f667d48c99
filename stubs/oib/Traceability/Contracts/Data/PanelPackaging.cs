// Stand-in for the bus SDK: traceability contract data, a packaging unit used on a panel.
namespace www.siplace.com.OIB._2009._03.Traceability.Contracts.Data
{
    public class PanelPackaging
    {
        public string PackagingRefID { get; set; }
        public PanelRefDes[] ReferenceDesignators { get; set; }
    }
}
