namespace com.daltenor.artes.ihap
{
    /// <summary>
    /// The kind of failure a fault reply reports. It crosses the wire by member name.
    /// </summary>
    public enum FaultCode
    {
        NOT_IMPLEMENTED,
        PROTOCOL,
        METHOD_NOT_FOUND,
        INTERNAL_ERROR,
        APP_METHOD_ERROR
    }
}
