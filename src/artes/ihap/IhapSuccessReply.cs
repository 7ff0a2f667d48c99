namespace com.daltenor.artes.ihap
{
    /// <summary>
    /// A call that returned; the value is null for a void method.
    /// </summary>
    public class IhapSuccessReply : IhapReply
    {
        private readonly object _returnValue;

        public IhapSuccessReply(object returnValue)
        {
            _returnValue = returnValue;
        }

        public object getReturnValue()
        {
            return _returnValue;
        }
    }
}
