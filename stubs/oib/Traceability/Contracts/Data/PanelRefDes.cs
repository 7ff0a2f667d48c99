// Stand-in for the bus SDK: traceability contract data, a reference designator.
namespace www.siplace.com.OIB._2009._03.Traceability.Contracts.Data
{
    public class PanelRefDes
    {
        public string Name { get; set; }
    }
}
