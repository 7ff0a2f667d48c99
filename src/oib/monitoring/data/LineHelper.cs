/*
 * Converts lines from two sources into data Line objects. For monitoring proxy lines, the stations
 * and name are copied before the common monitoring fields. For SiplacePro lines, the stations are
 * gathered from their station-in-line entries. The list overload keeps null apart from empty: a
 * null list gives null, an empty one gives a zero-length array, and a null element gives a null
 * slot at the same index.
 */
using Asm.As.Oib.Monitoring.Proxy.Data.BaseClasses;
using Asm.As.Oib.Monitoring.Proxy.Business.BaseClasses;
using Asm.As.Oib.Monitoring.Proxy.Business.Objects;
using System.Collections.Generic;
using Asm.As.Oib.SiplacePro.Proxy.Business.Objects;

namespace com.daltenor.oib.monitoring.data
{
    public class LineHelper : LineBaseHelper
    {
        internal static Line[] get(System.Collections.Generic.List<Asm.As.Oib.Monitoring.Proxy.Business.Objects.Line> list)
        {
            if (list == null)
                return null;

            if (list.Count == 0)
                return new Line[] { };

            Line[] data = new Line[list.Count];

            for (int i = 0; i < list.Count; i++)
            {
                data[i] = get(list[i]);
            }

            return data;
        }

        private static Line get(Asm.As.Oib.Monitoring.Proxy.Business.Objects.Line line)
        {
            if (line == null)
                return null;

            Line data = new Line();

            set(data, line);

            return data;
        }

        private static void set(Line destination, Asm.As.Oib.Monitoring.Proxy.Business.Objects.Line line)
        {
            if (line == null)
                return;

            destination.stations = StationHelper.get(line.Stations);
            destination.name = line.Name;

            MonitoringDataHelper.set(destination, line);
        }

        internal static Line get(
            Asm.As.Oib.SiplacePro.Proxy.Business.Objects.Line line)
        {
            if (line == null)
                return null;

            Line data = new Line();
            // factoryLayoutPath is left null for SiplacePro lines, and this path copies no common
            // monitoring fields.
            data.factoryLayoutPath = null;
            data.fullPath = line.FullPath;
            data.name = line.Name;

            List<Station> stations = new List<Station>();
            if (line.StationInLines != null)
            {
                foreach (StationInLine stationInLine in line.StationInLines)
                {
                    // Null entries are skipped, so the stations array can be shorter than
                    // StationInLines; for example, three entries with one null give two stations.
                    if (stationInLine != null)
                    {
                        stations.Add(StationHelper.get(stationInLine.Station));
                    }
                }
            }

            data.stations = stations.ToArray();

            return data;
        }
    }
}
