// Stand-in for the bus SDK: a failed component pickup.
using System;

namespace Asm.As.Oib.Monitoring.Proxy.Business.Objects
{
    /// <summary>
    /// One failed pickup, held as plain settable properties.
    /// </summary>
    public class PickupError
    {
        public string ErrorDescription { get; set; }
        public string ErrorType { get; set; }
        public int Gantry { get; set; }
        public int Head { get; set; }
        public int Nozzle { get; set; }
        public int Segment { get; set; }
        public DateTime StationTime { get; set; }
        public TrackEntry TrackEntry { get; set; }
    }
}
