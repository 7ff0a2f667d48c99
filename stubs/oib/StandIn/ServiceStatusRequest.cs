// Stand-in for the bus SDK: the body of the ServiceUnreachable/ServiceReconnect pushes to the Pro session.
namespace Asm.As.Oib.StandIn
{
    public class ServiceStatusRequest
    {
        public string Endpoint { get; set; }
        public string Comment { get; set; }
    }
}
