/*
 * Copies a production schedule's name and line name and converts its element array through
 * ProductionScheduleElementHelper.
 */
using System.ServiceModel;

using com.daltenor.oib.linecontrol.service;
using com.daltenor.oib.linecontrol.data;

using Asm.As.Oib.SiplacePro.LineControl.Contracts;
using Asm.As.Oib.SiplacePro.LineControl.Proxy;

namespace com.daltenor.oib.linecontrol.data
{
    public class ProductionScheduleHelper
    {
        /// <summary>
        /// A null schedule throws; a schedule with no element array gives
        /// productionScheduleElements set to null.
        /// </summary>
        internal static ProductionSchedule get(www.siplace.com.OIB._2008._05.SiplacePro.LineControl.Contracts.Data.ProductionSchedule productionSchedule)
        {
            return new ProductionSchedule(){
                name = productionSchedule.Name,
                lineName = productionSchedule.lineName,
                productionScheduleElements = ProductionScheduleElementHelper.get(productionSchedule.ProductionScheduleElements)
            };
        }
    }
}
