// Stand-in for the bus SDK: traceability contract data, a list of errors.
namespace www.siplace.com.OIB._2009._03.Traceability.Contracts.Data
{
    public class ErrorCodes
    {
        public ErrorStruct[] ErrorCodesList { get; set; }
    }
}
