/*
 * Converts an array of production schedule elements into this program's ProductionScheduleElement
 * array: the public overload handles null and loops, and the private one copies each element.
 */
using System.ServiceModel;

using com.daltenor.oib.linecontrol.service;
using com.daltenor.oib.linecontrol.data;

using Asm.As.Oib.SiplacePro.LineControl.Contracts;
using Asm.As.Oib.SiplacePro.LineControl.Proxy;

namespace com.daltenor.oib.linecontrol.data
{
    public class ProductionScheduleElementHelper
    {
        /// <summary>
        /// Null in gives null out; otherwise element i of the result comes from element i of the
        /// input, and an empty array stays empty.
        /// </summary>
        internal static ProductionScheduleElement[] get(www.siplace.com.OIB._2008._05.SiplacePro.LineControl.Contracts.Data.ProductionScheduleElement[] productionScheduleElement)
        {
            if (productionScheduleElement == null)
                return null;
            ProductionScheduleElement[] _productionScheduleElements = new ProductionScheduleElement[productionScheduleElement.Length];
            for (int i = 0; i < productionScheduleElement.Length; i++)
            {
                _productionScheduleElements[i] = ProductionScheduleElementHelper.get(productionScheduleElement[i]);
            }
            return _productionScheduleElements;
        }

        /// <summary>
        /// A null element throws on the first property read.
        /// </summary>
        private static ProductionScheduleElement get(www.siplace.com.OIB._2008._05.SiplacePro.LineControl.Contracts.Data.ProductionScheduleElement productionScheduleElement)
        {
            return new ProductionScheduleElement(){
                id = productionScheduleElement.Id,
                lotSize = productionScheduleElement.LotSize,
                orderId = productionScheduleElement.OrderId,
                recipe = productionScheduleElement.Recipe,
                orderId2 = productionScheduleElement.OrderId2,
                nLanes = ConveyorLanes.Lane1
            };
        }
    }
}
