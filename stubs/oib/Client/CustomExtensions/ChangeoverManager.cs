// Stand-in for the bus SDK: watches the recipe downloads of one line and reports each completed line changeover.
using System;
using System.Collections.Generic;
using Asm.As.Oib.SiplacePro.Proxy.Business.Objects;
using Asm.As.Oib.StandIn;
using www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data;

namespace Asm.As.Oib.Client.CustomExtensions
{
    public class ChangeoverManager
    {
        private readonly string _lineName;
        private readonly object _sync = new object();
        private LineChangeoverEventArgs _current;

        public ChangeoverManager(OibSpiAccess oibSpiAccess, OibSpiEvents oibSpiEvents, OibSetupCenterAccess oibSetupCenterAccess,
            OibSetupCenterEvents oibSetupCenterEvents, OibLineControlAccess oibLineControlAccess,
            OperatorNotificationManager operatorNotificationManager, string lineName)
        {
            _lineName = lineName;
            Downloads.Started += DownloadStarted;
        }

        public event EventHandler<LineChangeoverEventArgs> LineChangeover;

        /// <summary>
        /// The last changeover of the line; null before the first one.
        /// </summary>
        public LineChangeoverEventArgs GetCurrentLineProductionData()
        {
            lock (_sync)
            {
                return _current;
            }
        }

        /// <summary>
        /// A download of the line counts as a changeover once its last station got the recipe.
        /// </summary>
        private void DownloadStarted(object sender, RecipeSecifiedForStationEventArgs download)
        {
            var element = download.ProductionScheduleElement;
            var recipe = element == null ? null : element.Recipe;
            var setup = recipe == null ? null : recipe.Setup;
            var line = setup == null ? null : setup.Line;
            if (line == null || line.FullPath != _lineName) return;
            Station lastStation = null;
            foreach (var stationInLine in line.StationInLines ?? new List<StationInLine>())
            {
                lastStation = stationInLine.Station;
            }
            if (lastStation != null && (download.StationIdentity == null || download.StationIdentity.FullPath != lastStation.FullPath)) return;

            var conveyorInfo = new ConveyorInfo
            {
                LineJobGuid = Guid.NewGuid().ToString(),
                OrderId = element.OrderID,
                Recipe = recipe
            };
            if (recipe.BoardElements != null && recipe.BoardElements.Count > 0)
            {
                conveyorInfo.Board = recipe.BoardElements[0].Board;
                conveyorInfo.BoardSide = recipe.BoardElements[0].BoardSideProduced;
            }

            var changeover = new LineChangeoverEventArgs { Line = line, Setup = setup, MachineSetups = MachineSetups() };
            lock (_sync)
            {
                // the other lane keeps what runs there as long as the line's setup stays the same
                var previous = _current != null && _current.Setup == setup ? _current : null;
                changeover.ConveyorInfoLeft = download.IsRightLane ? (previous == null ? null : previous.ConveyorInfoLeft) : conveyorInfo;
                changeover.ConveyorInfoRight = download.IsRightLane ? conveyorInfo : (previous == null ? null : previous.ConveyorInfoRight);
                _current = changeover;
            }
            Console.WriteLine("ChangeoverManager: LineChangeover line='" + line.FullPath + "' setup='" + setup.FullPath + "' recipe='"
                + recipe.FullPath + "' lane=" + (download.IsRightLane ? "Right" : "Left"));
            var handler = LineChangeover;
            if (handler != null)
            {
                handler(this, changeover);
            }
        }

        /// <summary>
        /// The Setup Center's reduced setup of each machine of the line.
        /// </summary>
        private List<MachineSetup> MachineSetups()
        {
            var machineSetups = new List<MachineSetup>();
            var configuration = LineModel.Current.SetupCenter.Configuration;
            foreach (var lineConfiguration in (configuration == null ? null : configuration.LineConfigurations) ?? new LineConfiguration[0])
            {
                if (lineConfiguration.LineName != _lineName) continue;
                foreach (var machine in lineConfiguration.Machines ?? new MachineLocator[0])
                {
                    var machineSetup = OibSetupCenterAccess.BuildMachineSetup(machine.MachineId ?? machine.MachineName);
                    if (machineSetup != null)
                    {
                        machineSetups.Add(machineSetup);
                    }
                }
            }
            return machineSetups;
        }
    }
}
