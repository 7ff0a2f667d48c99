// Stand-in for the bus SDK: line control: the status of a line and its stations.
namespace Asm.As.Oib.SiplacePro.LineControl.Contracts.Data
{
    public class LineControlLineStatus
    {
        public string Line { get; set; }
        public string LineControlServerHostName { get; set; }
        public string ProductionSchedule { get; set; }
        public LineControlStationStatus[] LineControlStationStati { get; set; }
    }
}
