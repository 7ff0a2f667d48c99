// Stand-in for the bus SDK: a station as monitoring describes it.
namespace Asm.As.Oib.Monitoring.Proxy.Business.Objects
{
    /// <summary>
    /// A monitored station, held as plain settable properties.
    /// </summary>
    public class Station
    {
        public string ComputerAddress { get; set; }
        public string FullPath { get; set; }
        public string LineFullPath { get; set; }
        public string LineName { get; set; }
        public string MachineId { get; set; }
        public string Name { get; set; }
        public int ProcessingAreaCount { get; set; }
        public string SoftwareVersion { get; set; }
        public string Text { get; set; }
        public string TypeName { get; set; }
    }
}
