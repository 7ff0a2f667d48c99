namespace com.daltenor.artes.ihap
{
    /// <summary>
    /// One call read from the wire: the overload name and the arguments.
    /// </summary>
    public class IhapCall
    {
        private readonly string _overloadMethodName;
        private readonly object[] _args;

        public IhapCall(string overloadMethodName, object[] args)
        {
            _overloadMethodName = overloadMethodName;
            _args = args;
        }

        public string getOverloadMethodName()
        {
            return _overloadMethodName;
        }

        public object[] getArgs()
        {
            return _args;
        }
    }
}
