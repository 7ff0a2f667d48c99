// Stand-in for the MES: a fault reply of the proxy.
using System;
using com.daltenor.artes.ihap;

namespace MesStandIn
{
    public class MesFaultException : Exception
    {
        public MesFaultException(FaultCode code, string message) : base(message)
        {
            Code = code;
        }

        public FaultCode Code { get; private set; }
    }
}
