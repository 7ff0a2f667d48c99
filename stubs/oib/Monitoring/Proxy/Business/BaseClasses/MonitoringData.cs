// Stand-in for the bus SDK: the base of the monitoring records.
namespace Asm.As.Oib.Monitoring.Proxy.Business.BaseClasses
{
    public abstract class MonitoringData
    {
        public string FactoryLayoutPath { get; set; }
    }
}
