// Stand-in for the bus SDK: the passmode state of a processing location.
namespace Asm.As.Oib.Monitoring.Proxy.Business.Types
{
    public enum PassmodeStatusType
    {
        Unknown,
        Off,
        On
    }
}
