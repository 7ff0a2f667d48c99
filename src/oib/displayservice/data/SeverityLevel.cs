namespace com.daltenor.oib.displayservice.data
{
    /// <summary>
    /// The severity of a display message.
    /// Member names must equal the display service enum's (converted by name).
    /// </summary>
    public enum SeverityLevel
    {
        Information,
        Warning,
        Error
    }
}
