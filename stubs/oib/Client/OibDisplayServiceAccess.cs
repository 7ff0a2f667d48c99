// Stand-in for the bus SDK: access to the operator display service.
using Asm.As.Oib.DisplayService.Proxy.Architecture.Objects;

namespace Asm.As.Oib.Client
{
    public class OibDisplayServiceAccess
    {
        public OibDisplayServiceAccess()
        {
            DisplayServiceSession = new DisplayServiceClient();
        }

        public DisplayServiceClient DisplayServiceSession { get; private set; }
    }
}
