/*
 * Plain property holder for one board's record: scalar strings, four date values and eight arrays
 * of nested records.
 */
using System;

namespace com.daltenor.oib.traceability.data
{
    /// <summary>
    /// A traceability record of one board.
    /// </summary>
    public class TraceabilityData
    {
        public String accuracy { get; set; }
        public String baseType { get; set; }
        public String boardID { get; set; }
        /// <summary>
        /// All eight arrays are null until assigned rather than empty.
        /// </summary>
        public ComponentType[] componentTypes { get; set; }
        public Consumption[] consumptions { get; set; }
        /// <summary>
        /// dateBegin, dateComplete and the two correlation dates are non-nullable, so missing ones
        /// read as DateTime.MinValue.
        /// </summary>
        public DateTime dateBegin { get; set; }
        public DateTime dateComplete { get; set; }
        public DateTime dateCorrelationBegin { get; set; }
        public DateTime dateCorrelationEnd { get; set; }
        public ErrorCodes[] errorCodes { get; set; }
        public String errorLabel { get; set; }
        public Job[] jobs { get; set; }
        public String lane { get; set; }
        public String line { get; set; }
        public Location[] locations { get; set; }
        public String machineID { get; set; }
        /// <summary>
        /// Uses the traceability PackagingUnit of this namespace, not the setup center one.
        /// </summary>
        public PackagingUnit[] packagingUnits { get; set; }
        public Panel[] panels { get; set; }
        public SpliceEvent[] spliceEvents { get; set; }
        public String station { get; set; }
        public String subLane { get; set; }
        public String version { get; set; }
    }
}
