/*
 * Copies the fields shared by station-based monitoring objects onto a local object, for use by
 * subclasses of this helper.
 */
using Asm.As.Oib.Monitoring.Proxy.Business.BaseClasses;
using BM = Asm.As.Oib.Monitoring.Proxy.Business.Objects;
using BMB = Asm.As.Oib.Monitoring.Proxy.Business.BaseClasses;


namespace com.daltenor.oib.monitoring.data
{
    public class StationBaseHelper
    {
        /// <summary>
        /// A null source is a no-op. The completion status is written first, so if the station
        /// mapping then throws, the error is logged and swallowed. The destination keeps the new
        /// status and whatever station it had before.
        /// </summary>
        protected static void setStationBase( com.daltenor.oib.monitoring.data.StationBase destination, BMB.StationBase stationBase )
        {
            if (null == stationBase)
            {
                return;
            }

            destination.completionStatusType = stationBase.CompletionStatusType.ToString();
            
            try
            {
                destination.station = StationHelper.get( stationBase.Station );
            }
            catch ( System.Exception e )
            {
                com.daltenor.mes.proxy.LogHandler.log( "dalteNor-OIB", System.Diagnostics.TraceEventType.Error, "station not set", e );
            }
        }
    }
}
