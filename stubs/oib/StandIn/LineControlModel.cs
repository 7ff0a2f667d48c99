// Stand-in for the bus SDK: the line-control part of the line model (<LineControl> in oib-line.xml) and the stop/continue/block state it keeps.
using System.Collections.Generic;
using Asm.As.Oib.SiplacePro.LineControl.Contracts;

namespace Asm.As.Oib.StandIn
{
    public class LineControlModel
    {
        private readonly object sync = new object();
        // line full path -> stopped left, stopped right
        private readonly Dictionary<string, bool[]> stopped = new Dictionary<string, bool[]>();
        // station full path -> blocking application
        private readonly Dictionary<string, string> blocked = new Dictionary<string, string>();

        public string DatabaseId { get; set; }

        public string TimeZone { get; set; }

        public string ProductVersion { get; set; }

        public string ComputerName { get; set; }

        /// <summary>
        /// Full path of the active production schedule; a download sets it.
        /// </summary>
        public string ActiveProductionSchedule { get; set; }

        /// <summary>
        /// Stops or continues the line's conveyors the lanes name (Both: left and right).
        /// </summary>
        internal void SetStopped(string lineFullPath, ConveyorLanes lanes, bool stop)
        {
            lock (sync)
            {
                bool[] state;
                if (!stopped.TryGetValue(lineFullPath, out state))
                {
                    state = new bool[2];
                    stopped[lineFullPath] = state;
                }
                if (lanes == ConveyorLanes.Lane1 || lanes == ConveyorLanes.Both)
                {
                    state[0] = stop;
                }
                if (lanes == ConveyorLanes.Lane2 || lanes == ConveyorLanes.Both)
                {
                    state[1] = stop;
                }
            }
        }

        internal bool IsStopped(string lineFullPath, bool right)
        {
            lock (sync)
            {
                bool[] state;
                return stopped.TryGetValue(lineFullPath, out state) && state[right ? 1 : 0];
            }
        }

        /// <summary>
        /// Blocks the station's input conveyor for the application, or (application null)
        /// unblocks it.
        /// </summary>
        internal void SetBlocked(string stationFullPath, string application)
        {
            lock (sync)
            {
                if (application == null)
                {
                    blocked.Remove(stationFullPath);
                }
                else
                {
                    blocked[stationFullPath] = application;
                }
            }
        }

        internal bool IsBlocked(string stationFullPath)
        {
            lock (sync)
            {
                return blocked.ContainsKey(stationFullPath);
            }
        }
    }
}
