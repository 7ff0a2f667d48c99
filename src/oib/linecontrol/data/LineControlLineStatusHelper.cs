/*
 * Builds this program's LineControlLineStatus from either of two line status contract types,
 * copying the simple fields and converting the nested station statuses through
 * LineControlStationStatusHelper.
 */
using System.ServiceModel;

using Asm.As.Oib.SiplacePro.LineControl.Contracts;
using Asm.As.Oib.SiplacePro.LineControl.Proxy;

using com.daltenor.oib.linecontrol.data;
using com.daltenor.oib.linecontrol.service;

namespace com.daltenor.oib.linecontrol.data
{
    public class LineControlLineStatusHelper
    {
        /// <summary>
        /// Overload resolution on the station collection's static type decides which
        /// LineControlStationStatusHelper.get runs; a null collection gives a null array, but a
        /// null line status throws.
        /// </summary>
        internal static LineControlLineStatus get(www.siplace.com.OIB._2008._05.SiplacePro.LineControl.Contracts.Data.LineControlLineStatus lineControlLineStatus)
        {
            return new LineControlLineStatus(){
                line = lineControlLineStatus.Line,
                lineControlServerHostName = lineControlLineStatus.LineControlServerHostName,
                productionSchedule = lineControlLineStatus.ProductionSchedule,
                lineControlStationStati = LineControlStationStatusHelper.get(lineControlLineStatus.LineControlStationStati)
            };
        }
        /// <summary>
        /// Same mapping for the other contract type, so both overloads must stay in step.
        /// </summary>
        internal static LineControlLineStatus get(Asm.As.Oib.SiplacePro.LineControl.Contracts.Data.LineControlLineStatus lineControlLineStatus)
        {
            return new LineControlLineStatus()
            {
                line = lineControlLineStatus.Line,
                lineControlServerHostName = lineControlLineStatus.LineControlServerHostName,
                productionSchedule = lineControlLineStatus.ProductionSchedule,
                lineControlStationStati = LineControlStationStatusHelper.get(lineControlLineStatus.LineControlStationStati)
            };
        }
    }
}
