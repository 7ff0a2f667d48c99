/*
 * Holds one station's line control status as settable properties with no logic of its own.
 */
using System;

namespace com.daltenor.oib.linecontrol.data
{
    /// <summary>
    /// The line control status of one station.
    /// </summary>
    public class LineControlStationStatus
    {
        public String connectionState { get; set; }
        public String hostIP { get; set; }
        public String hostName { get; set; }
        public bool isControlledByExternSystem { get; set; }
        public bool isEndOfCluster { get; set; }
        /// <summary>
        /// A DateTime, not nullable, so an unset timestamp reads as DateTime.MinValue rather than
        /// null.
        /// </summary>
        public DateTime lastDownloadedSetupTimeStamp { get; set; }
        /// <summary>
        /// The left and right conveyor status are separate objects and stay null until assigned.
        /// </summary>
        public LineControlConveyorStatus leftConveyorStatus { get; set; }
        public String name { get; set; }
        public LineControlConveyorStatus rightConveyorStatus { get; set; }
        public String setupName { get; set; }
        public String softwareVersion { get; set; }
    }
}
