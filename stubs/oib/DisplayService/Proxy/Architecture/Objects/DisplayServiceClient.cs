// Stand-in for the bus SDK: the display service client; writes each message it is given to the console.
using System;
using Asm.As.Oib.DisplayService.Contracts.Data.Types;
using Asm.As.Oib.DisplayService.Contracts.Messages;

namespace Asm.As.Oib.DisplayService.Proxy.Architecture.Objects
{
    /// <summary>
    /// In this stub each of the three send methods writes one console line and returns an empty
    /// response, so nothing reaches a display. The option, extra1 and extra2 arguments are ignored.
    /// </summary>
    public class DisplayServiceClient
    {
        public SendMessageResponse SendMessageByLinePathAllStations(string linePath, string messageText, string extendedDescription,
                                                                    AcknowledgementType acknowledgementType, bool callbackRequest, int option,
                                                                    SeverityLevel severityLevel, string extra1, string extra2)
        {
            return Send("SendMessageByLinePathAllStations", linePath, messageText, extendedDescription, acknowledgementType, callbackRequest, severityLevel);
        }

        public SendMessageResponse SendMessageByLinePathFirstStation(string linePath, string messageText, string extendedDescription,
                                                                     AcknowledgementType acknowledgementType, bool callbackRequest, int option,
                                                                     SeverityLevel severityLevel, string extra1, string extra2)
        {
            return Send("SendMessageByLinePathFirstStation", linePath, messageText, extendedDescription, acknowledgementType, callbackRequest, severityLevel);
        }

        public SendMessageResponse SendMessageByStationPath(string stationPath, string messageText, string extendedDescription,
                                                            AcknowledgementType acknowledgementType, bool callbackRequest, int option,
                                                            SeverityLevel severityLevel, string extra1, string extra2)
        {
            return Send("SendMessageByStationPath", stationPath, messageText, extendedDescription, acknowledgementType, callbackRequest, severityLevel);
        }

        private static SendMessageResponse Send(string call, string path, string messageText, string extendedDescription,
                                                AcknowledgementType acknowledgementType, bool callbackRequest, SeverityLevel severityLevel)
        {
            Console.WriteLine("DisplayService: {0} path='{1}' text='{2}' description='{3}' ack={4} callback={5} severity={6}",
                call, path, messageText, extendedDescription, acknowledgementType, callbackRequest, severityLevel);
            return new SendMessageResponse();
        }
    }
}
