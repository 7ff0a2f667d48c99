namespace com.daltenor.oib.displayservice.data
{
    /// <summary>
    /// How the operator answers a display message.
    /// Member names must equal the display service enum's (converted by name).
    /// </summary>
    public enum AcknowledgementType
    {
        None,
        Acknowledge,
        YesNo
    }
}
