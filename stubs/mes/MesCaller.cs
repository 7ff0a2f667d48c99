// Stand-in for the MES: calls one OIBService method of the proxy over iHap.
using System;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using com.daltenor.artes.ihap;
using com.daltenor.artes.ihap.serialize;
using com.daltenor.mes.domain;

namespace MesStandIn
{
    public static class MesCaller
    {
        /// <summary>
        /// Finds the method by its iHap name among the given interface and its bases.
        /// </summary>
        public static MethodInfo Find(Type contract, string name)
        {
            ProtocolMapping mapping = new ProtocolMapping_v1();
            MethodInfo method = contract.GetInterfaces().Concat(new[] { contract })
                .SelectMany(t => t.GetMethods())
                .FirstOrDefault(m => mapping.getOverloadMethodName(m) == name);
            if (method == null)
            {
                throw new ArgumentException("no method '" + name + "' in " + contract.Name);
            }
            return method;
        }

        /// <summary>
        /// Command-line form: each argument is a literal, or @file.xml read into the parameter's type.
        /// </summary>
        public static object Call(string host, int port, string methodName, string[] texts)
        {
            MethodInfo method = Find(typeof(OIBService), methodName);
            ParameterInfo[] parameters = method.GetParameters();
            object[] args = new object[parameters.Length];
            for (int i = 0; i < parameters.Length && i < texts.Length; i++)
            {
                Type type = parameters[i].ParameterType;
                string text = texts[i];
                if (text.StartsWith("@"))
                {
                    args[i] = MesXml.Read(text.Substring(1), type);
                }
                else if (type.IsEnum)
                {
                    args[i] = Enum.Parse(type, text);
                }
                else
                {
                    args[i] = Convert.ChangeType(text, type);
                }
            }
            return Call(host, port, method, args);
        }

        public static object Call(string host, int port, string methodName, params object[] args)
        {
            return Call(host, port, Find(typeof(OIBService), methodName), args);
        }

        /// <summary>
        /// One connection, one call, one reply; a fault reply throws MesFaultException.
        /// </summary>
        public static object Call(string host, int port, MethodInfo method, object[] args)
        {
            using (var client = new TcpClient(host, port))
            {
                var output = new IhapOutputStream(client.GetStream());
                var input = new IhapInputStream(client.GetStream());
                output.writeBoolean(false);
                output.call(method, args);
                output.Flush();
                IhapReply reply = input.readReply();
                if (reply is IhapSuccessReply)
                {
                    return ((IhapSuccessReply)reply).getReturnValue();
                }
                IhapFaultReply fault = (IhapFaultReply)reply;
                throw new MesFaultException(fault.getFaultCode(), fault.getMessage());
            }
        }
    }
}
