// Stand-in for the bus SDK: tells the line's operators about rejected trace data (logged to the console).
using System;

namespace Asm.As.Oib.Client.CustomExtensions
{
    public class OperatorNotificationManager
    {
        public OperatorNotificationManager(OibClient oibClient, OibSpiAccess oibSpiAccess, OibLineControlAccess oibLineControlAccess, OibDisplayServiceAccess oibDisplayServiceAccess)
        {
        }

        public void TraceDataRejected(string text)
        {
            Console.WriteLine("OperatorNotification: TraceDataRejected '" + text + "'");
        }
    }
}
