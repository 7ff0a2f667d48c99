namespace com.daltenor.oib.traceability.data
{
    /// <summary>
    /// An error level with its reasons.
    /// </summary>
    public class ErrorStruct
    {
        public int errorLevel { get; set; }
        public ReasonStruct[] errorReasons { get; set; }
    }
}
