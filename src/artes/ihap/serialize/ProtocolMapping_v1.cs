using System.Reflection;

namespace com.daltenor.artes.ihap.serialize
{
    /// <summary>
    /// Version 1: the method's plain name, which is unique across the interfaces of OIBService
    /// and OIBEvents.
    /// </summary>
    public class ProtocolMapping_v1 : ProtocolMapping
    {
        public override string getOverloadMethodName(MethodInfo method)
        {
            return method.Name;
        }
    }
}
