/*
 * Builds a local Station from either a monitoring proxy station or a SiplacePro station. The
 * monitoring overloads copy fields one to one, while the SiplacePro overload fills the fields it
 * cannot source with fixed values.
 */
using System.Collections.Generic;
using BM = Asm.As.Oib.Monitoring.Proxy.Business.Objects;
using BMS = Asm.As.Oib.SiplacePro.Proxy.Business.Objects;

namespace com.daltenor.oib.monitoring.data
{
    public class StationHelper
    {
        /// <summary>
        /// Copies each field directly, with FullPath and Name renamed to stationFullPath and
        /// stationName.
        /// </summary>
        internal static com.daltenor.oib.monitoring.data.Station get(BM.Station station)
        {
            if (station == null)
            {
                return null;
            }

            return new com.daltenor.oib.monitoring.data.Station
            {
                computerAddress = station.ComputerAddress,
                stationFullPath = station.FullPath,
                lineFullPath = station.LineFullPath,
                lineName = station.LineName,
                machineId = station.MachineId,
                stationName = station.Name,
                processingAreaCount = station.ProcessingAreaCount,
                softwareVersion = station.SoftwareVersion,
                text = station.Text,
                typeName = station.TypeName
            };
        }

        /// <summary>
        /// A null list gives null and an empty list gives an empty array. Null elements stay null.
        /// </summary>
        internal static com.daltenor.oib.monitoring.data.Station[] get(List<BM.Station> list)
        {
            if (list == null)
            {
                return null;
            }

            if (list.Count == 0)
            {
                return new com.daltenor.oib.monitoring.data.Station[] { };
            }

            com.daltenor.oib.monitoring.data.Station[] array = new com.daltenor.oib.monitoring.data.Station[list.Count];

            for (int i = 0; i < list.Count; i++)
            {
                array[i] = StationHelper.get(list[i]);
            }

            return (array);
        }

        /// <summary>
        /// SiplacePro source: lineFullPath and stationFullPath both take the station's own
        /// FullPath, lineName is fixed to "---" and processingAreaCount to 0. Identity and Type are
        /// read without a null check.
        /// </summary>
        internal static com.daltenor.oib.monitoring.data.Station get(BMS.Station station)
        {
            if (null == station)
                return null;

            return new com.daltenor.oib.monitoring.data.Station
            {
                computerAddress = station.IPAddressString,
                lineFullPath = station.FullPath,
                lineName = "---",
                machineId = station.Identity.Name,
                processingAreaCount = 0,
                softwareVersion = station.SoftwareVersion,
                stationFullPath = station.FullPath,
                stationName = station.Name,
                text = station.UserText,
                typeName = station.Type.Name
            };
        }
    }
}
