namespace com.daltenor.artes.ihap
{
    /// <summary>
    /// The answer to one call: an IhapSuccessReply or an IhapFaultReply.
    /// </summary>
    public abstract class IhapReply
    {
    }
}
