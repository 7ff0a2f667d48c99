// Stand-in for the bus SDK: a recipe download for one station.
using System;
using Asm.As.Oib.SiplacePro.Proxy.Architecture.Objects;
using Asm.As.Oib.SiplacePro.Proxy.Business.Objects;

namespace Asm.As.Oib.Client
{
    public class RecipeSecifiedForStationEventArgs : EventArgs
    {
        public DateTime DownloadTime { get; set; }
        public ProductionScheduleElement ProductionScheduleElement { get; set; }
        public Identity StationIdentity { get; set; }
        public bool IsRightLane { get; set; }
        public string ProductionScheduleDisplayName { get; set; }
    }
}
