/*
 * Builds a local TraceabilityData from the OIB record by copying its scalar fields and passing
 * each nested collection to its own helper, so one call converts the whole object tree.
 */
using System;

namespace com.daltenor.oib.traceability.data
{
    public class TraceabilityDataHelper
    {
        /// <summary>
        /// A null trcData throws NullReferenceException. For the nested helpers shown, a null
        /// source array becomes null rather than an empty array.
        /// </summary>
        internal static TraceabilityData get(www.siplace.com.OIB._2009._03.Traceability.Contracts.Data.TraceabilityData trcData)
        {
            return new TraceabilityData()
                {
                    accuracy = trcData.Accuracy,
                    baseType = trcData.BaseType,
                    boardID = trcData.BoardID,
                    componentTypes = ComponentTypeHelper.get(trcData.ComponentTypes),
                    consumptions = ConsumptionHelper.get(trcData.Consumptions),
                    dateBegin = trcData.DateBegin,
                    dateComplete = trcData.DateComplete,
                    dateCorrelationBegin = trcData.DateCorrelationBegin,
                    dateCorrelationEnd = trcData.DateCorrelationEnd,
                    errorCodes = ErrorCodesHelper.get(trcData.ErrorCodes),
                    errorLabel = trcData.ErrorLabel,
                    jobs = JobHelper.get(trcData.Jobs),
                    lane = trcData.Lane,
                    line = trcData.Line,
                    locations = LocationHelper.get(trcData.Locations),
                    machineID = trcData.MachineID,
                    packagingUnits = PackagingUnitHelper.get(trcData.PackagingUnits),
                    panels = PanelHelper.get(trcData.Panels),
                    spliceEvents = SpliceEventHelper.get(trcData.SpliceEvents),
                    station = trcData.Station,
                    subLane = trcData.SubLane,
                    version = trcData.Version
                };
        }
    }
}
