namespace com.daltenor.artes.ihap
{
    /// <summary>
    /// A call that failed, with the fault code and the message of the exception.
    /// </summary>
    public class IhapFaultReply : IhapReply
    {
        private readonly FaultCode _faultCode;
        private readonly string _message;

        public IhapFaultReply(FaultCode faultCode, string message)
        {
            _faultCode = faultCode;
            _message = message;
        }

        public FaultCode getFaultCode()
        {
            return _faultCode;
        }

        public string getMessage()
        {
            return _message;
        }
    }
}
