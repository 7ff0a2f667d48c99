// Stand-in for the bus SDK: traceability contract data, the trace record of one processed board.
using System;

namespace www.siplace.com.OIB._2009._03.Traceability.Contracts.Data
{
    /// <summary>
    /// A plain property bag; its arrays start out null and unset dates read as DateTime.MinValue.
    /// </summary>
    public class TraceabilityData
    {
        public string Accuracy { get; set; }
        public string BaseType { get; set; }
        public string BoardID { get; set; }
        public ComponentType[] ComponentTypes { get; set; }
        public Consumption[] Consumptions { get; set; }
        public DateTime DateBegin { get; set; }
        public DateTime DateComplete { get; set; }
        public DateTime DateCorrelationBegin { get; set; }
        public DateTime DateCorrelationEnd { get; set; }
        public ErrorCodes[] ErrorCodes { get; set; }
        public string ErrorLabel { get; set; }
        public Job[] Jobs { get; set; }
        public string Lane { get; set; }
        public string Line { get; set; }
        public Location[] Locations { get; set; }
        public string MachineID { get; set; }
        public PackagingUnit[] PackagingUnits { get; set; }
        public Panel[] Panels { get; set; }
        public SpliceEvent[] SpliceEvents { get; set; }
        public string Station { get; set; }
        public string SubLane { get; set; }
        public string Version { get; set; }
    }
}
