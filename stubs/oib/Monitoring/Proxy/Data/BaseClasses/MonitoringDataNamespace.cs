// Stand-in for the bus SDK: anchors the namespace Asm.As.Oib.Monitoring.Proxy.Data.BaseClasses, which callers import but take no type from.
namespace Asm.As.Oib.Monitoring.Proxy.Data.BaseClasses
{
    /// <summary>
    /// Holds nothing; the monitoring helpers import this namespace.
    /// </summary>
    public static class MonitoringDataNamespace
    {
    }
}
