// Stand-in for the bus SDK: line control contract data: the status of a line and its stations.
namespace www.siplace.com.OIB._2008._05.SiplacePro.LineControl.Contracts.Data
{
    public class LineControlLineStatus
    {
        public string Line { get; set; }
        public string LineControlServerHostName { get; set; }
        public string ProductionSchedule { get; set; }
        public LineControlStationStatus[] LineControlStationStati { get; set; }
    }
}
