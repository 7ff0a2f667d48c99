namespace com.daltenor.oib.traceability.data
{
    /// <summary>
    /// A list of error entries.
    /// </summary>
    public class ErrorCodes
    {
        public ErrorStruct[] errorCodesList { get; set; }
    }
}
