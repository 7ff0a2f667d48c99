using System;
using System.IO;
using System.Runtime.Serialization;

namespace com.daltenor.artes.ihap
{
    /// <summary>
    /// A broken iHap stream. Reading past the end of the stream gives the message
    /// "expected ... at end of file".
    /// </summary>
    [Serializable]
    public class IhapProtocolException : IOException
    {
        public IhapProtocolException(string message)
            : base(message)
        {
        }

        public IhapProtocolException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected IhapProtocolException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
