// Stand-in for the bus SDK: access to the Pro object server through its session.
using Asm.As.Oib.SiplacePro.Proxy.Architecture.Objects;

namespace Asm.As.Oib.Client
{
    public class OibSpiAccess
    {
        public OibSpiAccess(int port)
        {
            Port = port;
            Session = new Session(port);
        }

        public Session Session { get; private set; }

        internal int Port { get; private set; }
    }
}
