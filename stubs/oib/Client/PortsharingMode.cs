// Stand-in for the bus SDK: whether several receivers of one process may share a port.
namespace Asm.As.Oib.Client
{
    public enum PortsharingMode
    {
        PortsharingForSameProcess
    }
}
