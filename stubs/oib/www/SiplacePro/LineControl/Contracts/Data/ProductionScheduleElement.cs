// Stand-in for the bus SDK: line control contract data: one job of a production schedule.
namespace www.siplace.com.OIB._2008._05.SiplacePro.LineControl.Contracts.Data
{
    public class ProductionScheduleElement
    {
        public int Id { get; set; }
        public int LotSize { get; set; }
        public string OrderId { get; set; }
        public string Recipe { get; set; }
        public string OrderId2 { get; set; }
    }
}
