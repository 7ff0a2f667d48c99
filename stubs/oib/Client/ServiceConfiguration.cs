// Stand-in for the bus SDK: the configuration of a located service.
namespace Asm.As.Oib.Client
{
    public class ServiceConfiguration
    {
        public string HostName { get; set; }
    }
}
