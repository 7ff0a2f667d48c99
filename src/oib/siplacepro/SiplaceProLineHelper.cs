/*
 * Converts a proxy Line into the data Line, using its FullPath as lineName, and gives null for a
 * null line.
 */
using System.Collections.Generic;

namespace com.daltenor.oib.siplacepro
{
    public class SiplaceProLineHelper
    {
        internal static com.daltenor.oib.siplacepro.data.Line get(Asm.As.Oib.SiplacePro.Proxy.Business.Objects.Line line)
        {
            if (line == null)
                return null;

            var result = new com.daltenor.oib.siplacepro.data.Line();
            result.lineName = line.FullPath;
            var stations = new List<string>();
            // Station paths are collected in enumeration order; a StationInLine with a null
            // Station throws here.
            foreach(var stationinline in line.StationInLines)
            {
                stations.Add(stationinline.Station.FullPath);
            }
            result.stationInLine = stations.ToArray();  
            return result;
        }
    }
}
