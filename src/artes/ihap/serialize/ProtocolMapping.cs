using System.Reflection;

namespace com.daltenor.artes.ihap.serialize
{
    /// <summary>
    /// Maps a method to the name that stands for it on the wire.
    /// </summary>
    public abstract class ProtocolMapping
    {
        public abstract string getOverloadMethodName(MethodInfo method);
    }
}
