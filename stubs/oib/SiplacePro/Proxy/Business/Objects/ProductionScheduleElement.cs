// Stand-in for the bus SDK: one job of a production schedule: a recipe and an order.
namespace Asm.As.Oib.SiplacePro.Proxy.Business.Objects
{
    public class ProductionScheduleElement
    {
        public Recipe Recipe { get; set; }
        public string OrderID { get; set; }
        public int ID { get; set; }
    }
}
