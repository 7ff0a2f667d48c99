// Stand-in for the bus SDK: traceability contract data, one error with its reasons.
namespace www.siplace.com.OIB._2009._03.Traceability.Contracts.Data
{
    public class ErrorStruct
    {
        public int ErrorLevel { get; set; }
        public ReasonStruct[] ErrorReasons { get; set; }
    }
}
