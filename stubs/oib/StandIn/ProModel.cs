// Stand-in for the bus SDK: the Pro part of the line model (<Pro> in oib-line.xml): its objects, what is active and the downloads it starts.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml.Serialization;
using Asm.As.Oib.Client;
using Asm.As.Oib.SiplacePro.LineControl.Contracts;
using Asm.As.Oib.SiplacePro.Proxy.Architecture.Objects;
using Asm.As.Oib.SiplacePro.Proxy.Business.Objects;
using Asm.As.Oib.SiplacePro.Proxy.Types;

namespace Asm.As.Oib.StandIn
{
    /// <summary>
    /// Holds a description in the XML-serializable array properties and, after Resolve, linked
    /// object tables keyed by full path (or by name when no path is given), all guarded by one
    /// lock. Start looks up a schedule element, records its schedule as its line's active one and
    /// records what went to each station's conveyors. It then raises one download event per station
    /// on a new thread, after the lock is released. The active schedule is seeded once, lazily,
    /// from the current line model's LineControl value: onto that schedule's line, or onto every
    /// line when the schedule has none.
    /// </summary>
    public class ProModel
    {
        /// <summary>
        /// What was last downloaded to one conveyor of a station.
        /// </summary>
        internal class ConveyorDownload
        {
            public string RecipeName;
            public string BoardName;
            public string BoardSide;
            public string SetupName;
            public DateTime Time;
        }

        private readonly object sync = new object();
        private readonly Dictionary<string, Line> lines = new Dictionary<string, Line>();
        private readonly Dictionary<string, Station> stations = new Dictionary<string, Station>();
        private readonly Dictionary<string, Board> boards = new Dictionary<string, Board>();
        private readonly Dictionary<string, Setup> setups = new Dictionary<string, Setup>();
        private readonly Dictionary<string, Recipe> recipes = new Dictionary<string, Recipe>();
        private readonly Dictionary<string, ProductionSchedule> schedules = new Dictionary<string, ProductionSchedule>();
        // schedule full path -> line full path
        private readonly Dictionary<string, string> scheduleLines = new Dictionary<string, string>();
        // line full path -> active schedule full path
        private readonly Dictionary<string, string> activeSchedules = new Dictionary<string, string>();
        // station full path + "|L" / "|R" -> last download on that conveyor
        private readonly Dictionary<string, ConveyorDownload> downloads = new Dictionary<string, ConveyorDownload>();
        private bool activeSeeded;

        public string SPIVersion { get; set; }

        public string ProductVersion { get; set; }

        public string OibSiplaceProAdapterVersion { get; set; }

        public string OibSiplaceProProxyVersion { get; set; }

        [XmlArray("Lines")]
        [XmlArrayItem("Line")]
        public ProLine[] Lines { get; set; }

        [XmlArray("Boards")]
        [XmlArrayItem("Board")]
        public ProBoard[] Boards { get; set; }

        [XmlArray("Setups")]
        [XmlArrayItem("Setup")]
        public ProSetup[] Setups { get; set; }

        [XmlArray("Recipes")]
        [XmlArrayItem("Recipe")]
        public ProRecipe[] Recipes { get; set; }

        [XmlArray("ProductionSchedules")]
        [XmlArrayItem("ProductionSchedule")]
        public ProSchedule[] ProductionSchedules { get; set; }

        /// <summary>
        /// Builds the linked Pro objects from the description above; what was active or
        /// downloaded before is forgotten.
        /// </summary>
        public void Resolve()
        {
            lock (sync)
            {
                lines.Clear();
                stations.Clear();
                boards.Clear();
                setups.Clear();
                recipes.Clear();
                schedules.Clear();
                scheduleLines.Clear();
                activeSchedules.Clear();
                downloads.Clear();
                activeSeeded = false;

                foreach (var pl in Lines ?? new ProLine[0])
                {
                    var line = new Line { Name = pl.Name, FullPath = PathOf(pl.Name, pl.FullPath), StationInLines = new List<StationInLine>() };
                    foreach (var ps in pl.Stations ?? new ProStation[0])
                    {
                        string path = PathOf(ps.Name, ps.FullPath);
                        var station = new Station
                        {
                            Name = ps.Name,
                            FullPath = path,
                            IPAddressString = ps.IPAddress,
                            Identity = new Identity { Name = ps.Name, FullPath = path },
                            SoftwareVersion = ps.SoftwareVersion,
                            UserText = ps.UserText,
                            Type = new StationType { Name = ps.Type ?? "" }
                        };
                        line.StationInLines.Add(new StationInLine { Station = station });
                        stations[path] = station;
                    }
                    lines[line.FullPath] = line;
                }

                foreach (var pb in Boards ?? new ProBoard[0])
                {
                    var board = new Board
                    {
                        Name = pb.Name,
                        FullPath = PathOf(pb.Name, pb.FullPath),
                        TopSide = SideOf(pb.Top, BoardSideType.Top),
                        BottomSide = SideOf(pb.Bottom, BoardSideType.Bottom)
                    };
                    boards[board.FullPath] = board;
                }

                foreach (var ps in Setups ?? new ProSetup[0])
                {
                    var setup = new Setup { Name = ps.Name, FullPath = PathOf(ps.Name, ps.FullPath), Line = Find(lines, ps.Line) };
                    setups[setup.FullPath] = setup;
                }

                foreach (var pr in Recipes ?? new ProRecipe[0])
                {
                    var setup = Find(setups, pr.Setup);
                    var recipe = new Recipe
                    {
                        Name = pr.Name,
                        FullPath = PathOf(pr.Name, pr.FullPath),
                        Setup = setup,
                        SetupName = setup == null ? null : setup.Name,
                        LineName = setup == null || setup.Line == null ? null : setup.Line.Name,
                        RecipeCycleTime = pr.CycleTime,
                        ConveyorLane = pr.ConveyorLane
                    };
                    foreach (var pe in pr.BoardElements ?? new ProBoardElement[0])
                    {
                        recipe.BoardElements.Add(new BoardElement { Board = Find(boards, pe.Board), BoardSideProduced = pe.Side });
                    }
                    recipes[recipe.FullPath] = recipe;
                }

                foreach (var ps in ProductionSchedules ?? new ProSchedule[0])
                {
                    var schedule = new ProductionSchedule { Name = ps.Name, FullPath = PathOf(ps.Name, ps.FullPath) };
                    foreach (var pe in ps.Elements ?? new ProScheduleElement[0])
                    {
                        schedule.ProductionScheduleElements.Add(new ProductionScheduleElement { ID = pe.ID, OrderID = pe.OrderID, Recipe = Find(recipes, pe.Recipe) });
                    }
                    string line = ps.Line;
                    if (line == null && schedule.ProductionScheduleElements.Count > 0)
                    {
                        var first = LineOf(schedule.ProductionScheduleElements[0]);
                        line = first == null ? null : first.FullPath;
                    }
                    schedules[schedule.FullPath] = schedule;
                    scheduleLines[schedule.FullPath] = line;
                }
            }
        }

        /// <summary>
        /// Makes the element the active one of its line and starts its download: one
        /// RecipeSecifiedForStation per station of the recipe's line, raised in station order on
        /// a thread of its own. Throws ArgumentException for an unknown schedule or index.
        /// </summary>
        public void Download(string scheduleFullPath, int elementIndex, ConveyorLanes lanes)
        {
            Start(scheduleFullPath, elementIndex, lanes);
        }

        /// <summary>
        /// Download, answering the number of stations the download goes to.
        /// </summary>
        internal int Start(string scheduleFullPath, int elementIndex, ConveyorLanes lanes)
        {
            ProductionSchedule schedule;
            ProductionScheduleElement pse;
            var targets = new List<Station>();
            DateTime now = DateTime.UtcNow;
            lock (sync)
            {
                SeedActive();
                schedule = Find(schedules, scheduleFullPath);
                if (schedule == null)
                {
                    throw new ArgumentException(string.Format("ProductionSchedule '{0}' not found.", scheduleFullPath));
                }
                if (elementIndex < 0 || elementIndex >= schedule.ProductionScheduleElements.Count)
                {
                    throw new ArgumentException(string.Format("ProductionSchedule '{0}' has no element {1}.", scheduleFullPath, elementIndex));
                }
                pse = schedule.ProductionScheduleElements[elementIndex];
                var line = LineOf(pse) ?? Find(lines, scheduleLines[schedule.FullPath]);
                if (line != null)
                {
                    activeSchedules[line.FullPath] = schedule.FullPath;
                }
                var lineModel = LineModel.Current;
                if (lineModel != null && lineModel.LineControl != null)
                {
                    lineModel.LineControl.ActiveProductionSchedule = schedule.FullPath;
                }

                var download = new ConveyorDownload { Time = now };
                if (pse.Recipe != null)
                {
                    download.RecipeName = pse.Recipe.FullPath;
                    download.SetupName = pse.Recipe.SetupName;
                    if (pse.Recipe.BoardElements.Count > 0 && pse.Recipe.BoardElements[0].Board != null)
                    {
                        download.BoardName = pse.Recipe.BoardElements[0].Board.Name;
                        download.BoardSide = pse.Recipe.BoardElements[0].BoardSideProduced.ToString();
                    }
                }
                if (line != null && line.StationInLines != null)
                {
                    foreach (var stationInLine in line.StationInLines)
                    {
                        targets.Add(stationInLine.Station);
                        if (lanes != ConveyorLanes.Lane2)
                        {
                            downloads[stationInLine.Station.FullPath + "|L"] = download;
                        }
                        if (lanes == ConveyorLanes.Lane2 || lanes == ConveyorLanes.Both)
                        {
                            downloads[stationInLine.Station.FullPath + "|R"] = download;
                        }
                    }
                }
            }

            Console.WriteLine("SiplacePro: Download schedule='{0}' element={1} lanes={2} stations={3}", schedule.FullPath, elementIndex, lanes, targets.Count);
            string displayName = schedule.Name;
            bool isRightLane = lanes == ConveyorLanes.Lane2;
            new Thread(() =>
            {
                foreach (var station in targets)
                {
                    try
                    {
                        Downloads.Raise(new RecipeSecifiedForStationEventArgs
                        {
                            DownloadTime = now,
                            ProductionScheduleElement = pse,
                            StationIdentity = station.Identity,
                            IsRightLane = isRightLane,
                            ProductionScheduleDisplayName = displayName
                        });
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("SiplacePro: download event for '{0}' failed: {1}", station.FullPath, e.Message);
                    }
                }
            }) { IsBackground = true, Name = "ProDownload" }.Start();
            return targets.Count;
        }

        /// <summary>
        /// The object with that full path and kind, else null.
        /// </summary>
        internal object Find(string fullPath, ObjectServerType type)
        {
            lock (sync)
            {
                switch (type)
                {
                    case ObjectServerType.Board:
                        return Find(boards, fullPath);
                    case ObjectServerType.Recipe:
                        return Find(recipes, fullPath);
                    case ObjectServerType.Line:
                        return Find(lines, fullPath);
                    case ObjectServerType.ObjectServerTypeProductionSchedule:
                        return Find(schedules, fullPath);
                    default:
                        return null;
                }
            }
        }

        internal Line FindLine(string fullPath)
        {
            lock (sync)
            {
                return Find(lines, fullPath);
            }
        }

        internal Station FindStation(string fullPath)
        {
            lock (sync)
            {
                return Find(stations, fullPath);
            }
        }

        /// <summary>
        /// The full path of the line's active schedule (the model's LineControl value until a
        /// download for the line), null when there is none.
        /// </summary>
        internal string ActiveScheduleOf(string lineFullPath)
        {
            lock (sync)
            {
                SeedActive();
                return Find(activeSchedules, lineFullPath);
            }
        }

        /// <summary>
        /// What was last downloaded to the station's left or right conveyor, null before any.
        /// </summary>
        internal ConveyorDownload DownloadOf(string stationFullPath, bool right)
        {
            lock (sync)
            {
                return Find(downloads, stationFullPath + (right ? "|R" : "|L"));
            }
        }

        private void SeedActive()
        {
            if (activeSeeded)
            {
                return;
            }
            activeSeeded = true;
            var lineModel = LineModel.Current;
            string active = lineModel == null || lineModel.LineControl == null ? null : lineModel.LineControl.ActiveProductionSchedule;
            if (string.IsNullOrEmpty(active))
            {
                return;
            }
            string line = Find(scheduleLines, active);
            if (line != null)
            {
                activeSchedules[line] = active;
                return;
            }
            foreach (var path in lines.Keys)
            {
                activeSchedules[path] = active;
            }
        }

        private static Line LineOf(ProductionScheduleElement pse)
        {
            if (pse.Recipe == null || pse.Recipe.Setup == null)
            {
                return null;
            }
            return pse.Recipe.Setup.Line;
        }

        private static string PathOf(string name, string fullPath)
        {
            return string.IsNullOrEmpty(fullPath) ? name : fullPath;
        }

        private static T Find<T>(Dictionary<string, T> map, string key) where T : class
        {
            T value;
            if (key == null || !map.TryGetValue(key, out value))
            {
                return null;
            }
            return value;
        }

        private static BoardSide SideOf(ProBoardSide side, BoardSideType type)
        {
            if (side == null)
            {
                return null;
            }
            var result = new BoardSide { BoardSideType = type, PlacementList = PlacementsOf(side.Placements) };
            AddPanels(result.ChildPanels, side.PanelMatrices);
            return result;
        }

        private static void AddPanels(Dictionary<int, PanelMatrix> map, ProPanelMatrix[] matrices)
        {
            if (matrices == null)
            {
                return;
            }
            for (int i = 0; i < matrices.Length; i++)
            {
                map[i] = new PanelMatrix { Name = matrices[i].Name, Panel = PanelOf(matrices[i].Panel) };
            }
        }

        private static Panel PanelOf(ProPanel panel)
        {
            if (panel == null)
            {
                return null;
            }
            var result = new Panel { Name = panel.Name, PlacementList = PlacementsOf(panel.Placements) };
            AddPanels(result.ChildPanels, panel.PanelMatrices);
            return result;
        }

        private static PlacementList PlacementsOf(ProPlacement[] placements)
        {
            var result = new PlacementList();
            if (placements == null)
            {
                return result;
            }
            for (int i = 0; i < placements.Length; i++)
            {
                var p = placements[i];
                result.ComponentPlacements[i] = new ComponentPlacement
                {
                    RefDesignator = p.RefDesignator,
                    Component = p.Component == null ? null : new Component { Name = p.Component },
                    Omit = p.Omit
                };
            }
            return result;
        }
    }
}
