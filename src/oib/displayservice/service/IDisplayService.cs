/*
 * Declares the display calls: three message sends that share one parameter list and differ only in
 * whether the target is given as a line path or a station path.
 */
using com.daltenor.oib.displayservice.data;

namespace com.daltenor.oib.displayservice.service
{
    /// <summary>
    /// Operator messages from the MES, sent to a line's stations or to one station.
    /// </summary>
    public interface IDisplayService
    {
        void SendMessageByLinePathAllStations(string linePath, string messageText, string extendedDescription,
            AcknowledgementType acknowledgementType, bool callbackRequest, SeverityLevel severityLevel);
        void SendMessageByLinePathFirstStation(string linePath, string messageText, string extendedDescription,
            AcknowledgementType acknowledgementType, bool callbackRequest, SeverityLevel severityLevel);
        /// <summary>
        /// Every call returns void, so nothing about delivery comes back to the caller.
        /// </summary>
        void SendMessageByStationPath(string stationPath, string messageText, string extendedDescription,
            AcknowledgementType acknowledgementType, bool callbackRequest, SeverityLevel severityLevel);
    }
}
