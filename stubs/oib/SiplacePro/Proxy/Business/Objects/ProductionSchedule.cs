// Stand-in for the bus SDK: a Pro production schedule and its elements in order.
using Asm.As.Oib.SiplacePro.Proxy.Architecture.Collections;
using Asm.As.Oib.SiplacePro.Proxy.Architecture.BaseClasses;

namespace Asm.As.Oib.SiplacePro.Proxy.Business.Objects
{
    public class ProductionSchedule : NamedObject
    {
        public ListProxy<ProductionScheduleElement> ProductionScheduleElements { get; set; }

        public ProductionSchedule()
        {
            ProductionScheduleElements = new ListProxy<ProductionScheduleElement>();
        }
    }
}
