// Stand-in for the bus SDK: the line-control session; answers from the line model and keeps its stop/continue/block state there.
using System;
using System.Collections.Generic;
using Asm.As.Oib.SiplacePro.LineControl.Contracts;
using Asm.As.Oib.SiplacePro.LineControl.Contracts.Data;
using Asm.As.Oib.SiplacePro.Proxy.Business.Objects;
using Asm.As.Oib.StandIn;

namespace Asm.As.Oib.SiplacePro.LineControl.Proxy
{
    public class LineControlClient
    {
        public string DatabaseId
        {
            get
            {
                var model = Model;
                return model == null ? null : model.DatabaseId;
            }
        }

        public string ProductVersion
        {
            get
            {
                var model = Model;
                return model == null ? null : model.ProductVersion;
            }
        }

        public string GetAdapterTimeZone()
        {
            var model = Model;
            return model == null ? null : model.TimeZone;
        }

        public bool StopLine(string lineFullPath)
        {
            return SetStopped("StopLine", lineFullPath, ConveyorLanes.Both, true);
        }

        public bool StopLineConveyor(string lineFullPath, ConveyorLanes lanes)
        {
            return SetStopped("StopLineConveyor", lineFullPath, lanes, true);
        }

        public bool ContinueLine(string lineFullPath)
        {
            return SetStopped("ContinueLine", lineFullPath, ConveyorLanes.Both, false);
        }

        public bool ContinueLineConveyor(string lineFullPath, ConveyorLanes lanes)
        {
            return SetStopped("ContinueLineConveyor", lineFullPath, lanes, false);
        }

        /// <summary>
        /// bLock true blocks the station's input conveyor, false unblocks it.
        /// </summary>
        public bool BlockStationInputConveyor(string stationFullPath, bool bLock, string applicationName)
        {
            bool result = SetBlocked(stationFullPath, bLock ? applicationName ?? "" : null);
            Console.WriteLine("LineControl: BlockStationInputConveyor station='{0}' lock={1} application='{2}' -> {3}", stationFullPath, bLock, applicationName, result);
            return result;
        }

        public bool UnBlockStationInputConveyor(string stationFullPath, string applicationName)
        {
            bool result = SetBlocked(stationFullPath, null);
            Console.WriteLine("LineControl: UnBlockStationInputConveyor station='{0}' application='{1}' -> {2}", stationFullPath, applicationName, result);
            return result;
        }

        /// <summary>
        /// The full path of the line's active schedule; null for an unknown line.
        /// </summary>
        public string GetActiveProductionSchedule(string lineFullPath)
        {
            var pro = Pro;
            if (pro == null || pro.FindLine(lineFullPath) == null)
            {
                return null;
            }
            return pro.ActiveScheduleOf(lineFullPath);
        }

        /// <summary>
        /// The line's status with one entry per station; null for an unknown line.
        /// </summary>
        public LineControlLineStatus GetLineStatus(string lineFullPath)
        {
            var pro = Pro;
            var model = Model;
            var line = pro == null ? null : pro.FindLine(lineFullPath);
            if (line == null || model == null)
            {
                return null;
            }
            var stati = new List<LineControlStationStatus>();
            var stationInLines = line.StationInLines ?? new List<StationInLine>();
            for (int i = 0; i < stationInLines.Count; i++)
            {
                var station = stationInLines[i].Station;
                var left = ConveyorStatus(pro, model, line.FullPath, station.FullPath, false);
                var right = ConveyorStatus(pro, model, line.FullPath, station.FullPath, true);
                var leftDownload = pro.DownloadOf(station.FullPath, false);
                var rightDownload = pro.DownloadOf(station.FullPath, true);
                var lastDownload = leftDownload;
                if (lastDownload == null || (rightDownload != null && rightDownload.Time > lastDownload.Time))
                {
                    lastDownload = rightDownload;
                }
                stati.Add(new LineControlStationStatus
                {
                    Name = station.Name,
                    ConnectionState = "Connected",
                    HostIP = station.IPAddressString,
                    HostName = station.Name,
                    IsControlledByExternSystem = false,
                    IsEndOfCluster = i == stationInLines.Count - 1,
                    LastDownloadedSetupTimeStamp = lastDownload == null ? default(DateTime) : lastDownload.Time,
                    SetupName = lastDownload == null ? null : lastDownload.SetupName,
                    SoftwareVersion = station.SoftwareVersion,
                    LeftConveyorStatus = left,
                    RightConveyorStatus = right
                });
            }
            return new LineControlLineStatus
            {
                Line = line.FullPath,
                LineControlServerHostName = model.ComputerName,
                ProductionSchedule = pro.ActiveScheduleOf(line.FullPath),
                LineControlStationStati = stati.ToArray()
            };
        }

        /// <summary>
        /// Makes the schedule element active and starts its download to the stations of its line.
        /// </summary>
        public DownloadResult DownloadIC(string productionScheduleFullPath, int elementIndex, string comment, ConveyorLanes lanes,
                                         IntegrityCheckMode integrityCheckMode, IntegrityCheckModeForRepartitioning integrityCheckModeForRepartitioning,
                                         DownloadProcessingOptions options)
        {
            Console.WriteLine("LineControl: DownloadIC schedule='{0}' element={1} lanes={2} check={3}/{4} options={5}",
                productionScheduleFullPath, elementIndex, lanes, integrityCheckMode, integrityCheckModeForRepartitioning, options);
            var pro = Pro;
            if (pro == null)
            {
                return new DownloadResult { Succeeded = false, DetailedResults = "No Pro objects in the line model." };
            }
            try
            {
                int count = pro.Start(productionScheduleFullPath, elementIndex, lanes);
                return new DownloadResult
                {
                    Succeeded = true,
                    DetailedResults = string.Format("Download of '{0}' element {1} on lane {2} started for {3} stations", productionScheduleFullPath, elementIndex, lanes, count)
                };
            }
            catch (ArgumentException e)
            {
                return new DownloadResult { Succeeded = false, DetailedResults = e.Message };
            }
        }

        private static ProModel Pro
        {
            get
            {
                var lineModel = LineModel.Current;
                return lineModel == null ? null : lineModel.Pro;
            }
        }

        private static LineControlModel Model
        {
            get
            {
                var lineModel = LineModel.Current;
                return lineModel == null ? null : lineModel.LineControl;
            }
        }

        private static bool SetStopped(string call, string lineFullPath, ConveyorLanes lanes, bool stop)
        {
            var pro = Pro;
            var model = Model;
            bool result = pro != null && model != null && pro.FindLine(lineFullPath) != null && Enum.IsDefined(typeof(ConveyorLanes), lanes);
            if (result)
            {
                model.SetStopped(lineFullPath, lanes, stop);
            }
            Console.WriteLine("LineControl: {0} line='{1}' lanes={2} -> {3}", call, lineFullPath, lanes, result);
            return result;
        }

        private static bool SetBlocked(string stationFullPath, string application)
        {
            var pro = Pro;
            var model = Model;
            if (pro == null || model == null || pro.FindStation(stationFullPath) == null)
            {
                return false;
            }
            model.SetBlocked(stationFullPath, application);
            return true;
        }

        private static LineControlConveyorStatus ConveyorStatus(ProModel pro, LineControlModel model, string lineFullPath, string stationFullPath, bool right)
        {
            var download = pro.DownloadOf(stationFullPath, right);
            string state = "Running";
            if (model.IsStopped(lineFullPath, right))
            {
                state = "Stopped";
            }
            else if (model.IsBlocked(stationFullPath))
            {
                state = "Blocked";
            }
            return new LineControlConveyorStatus
            {
                ProcessState = state,
                RecipeName = download == null ? null : download.RecipeName,
                BoardName = download == null ? null : download.BoardName,
                BoardSide = download == null ? null : download.BoardSide,
                LastDownloadedRecipeTimeStamp = download == null ? default(DateTime) : download.Time
            };
        }
    }
}
