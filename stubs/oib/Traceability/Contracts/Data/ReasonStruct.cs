// Stand-in for the bus SDK: traceability contract data, the reason of an error.
namespace www.siplace.com.OIB._2009._03.Traceability.Contracts.Data
{
    public class ReasonStruct
    {
        public string Reason { get; set; }
        public string Source { get; set; }
    }
}
