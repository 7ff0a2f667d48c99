// Stand-in for the bus SDK: line control: the status of one station and its two conveyors.
using System;

namespace Asm.As.Oib.SiplacePro.LineControl.Contracts.Data
{
    public class LineControlStationStatus
    {
        public string ConnectionState { get; set; }
        public string HostIP { get; set; }
        public string HostName { get; set; }
        public bool IsControlledByExternSystem { get; set; }
        public bool IsEndOfCluster { get; set; }
        public DateTime LastDownloadedSetupTimeStamp { get; set; }
        public LineControlConveyorStatus LeftConveyorStatus { get; set; }
        public LineControlConveyorStatus RightConveyorStatus { get; set; }
        public string Name { get; set; }
        public string SetupName { get; set; }
        public string SoftwareVersion { get; set; }
    }
}
