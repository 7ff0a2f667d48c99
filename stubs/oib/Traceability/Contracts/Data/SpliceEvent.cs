// Stand-in for the bus SDK: traceability contract data, a splice event.
namespace www.siplace.com.OIB._2009._03.Traceability.Contracts.Data
{
    public class SpliceEvent
    {
        public int Count { get; set; }
        public int Div { get; set; }
        public int Loc { get; set; }
        public int Track { get; set; }
    }
}
