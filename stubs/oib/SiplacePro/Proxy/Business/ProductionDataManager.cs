// Stand-in for the bus SDK: the production data of the Pro session (line control's downloads).
namespace Asm.As.Oib.SiplacePro.Proxy.Business
{
    public class ProductionDataManager
    {
        public LineControlData LineControlData { get; set; }

        public ProductionDataManager()
        {
            LineControlData = new LineControlData();
        }
    }
}
