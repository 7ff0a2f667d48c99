// Stand-in for the bus SDK: the handler of the Pro session's ServiceUnreachable/ServiceReconnect events.
namespace Asm.As.Oib.SiplacePro.Proxy.Architecture.Objects
{
    public delegate void ServiceStatusHandler(string endpoint, string comment);
}
