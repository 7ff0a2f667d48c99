using System;

namespace com.daltenor.oib.linecontrol.data
{
    /// <summary>
    /// A recipe download to a station, with the placements of the recipe.
    /// </summary>
    public class DownloadData
    {
        public String strServiceComputer { get; set; }
        public DateTime downloadTime { get; set; }
        public String lineName { get; set; }
        public String stationName { get; set; }
        public String conveyorLanes { get; set; }
        public String jobName { get; set; }
        public String recipeName { get; set; }
        public String productionScheduleName { get; set; }
        public int productionScheduleElementId { get; set; }
        public com.daltenor.oib.siplacepro.data.PlacementInfo placementInfo { get; set; }
    }
}
