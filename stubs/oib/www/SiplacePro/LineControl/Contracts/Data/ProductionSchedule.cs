// Stand-in for the bus SDK: line control contract data: a production schedule of a line.
namespace www.siplace.com.OIB._2008._05.SiplacePro.LineControl.Contracts.Data
{
    public class ProductionSchedule
    {
        public string Name { get; set; }
        public string lineName { get; set; }
        public ProductionScheduleElement[] ProductionScheduleElements { get; set; }
    }
}
