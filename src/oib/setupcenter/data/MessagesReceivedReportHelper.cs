/*
 * Builds a local messages received report from the contract one, copying the factory location, the
 * time stamp and the message strings.
 */
using System;

namespace com.daltenor.oib.setupcenter.data
{
    public class MessagesReceivedReportHelper
    {
        static internal MessagesReceivedReport get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.MessagesReceivedReport messagesReceivedReport)
        {
            MessagesReceivedReport result = new MessagesReceivedReport();

            result.factoryLocation = messagesReceivedReport.FactoryLocation;
            // A null message array stays null. Otherwise the strings are copied into a new array,
            // so later writes to the slots of either array do not affect the other.
            if (messagesReceivedReport.Messages == null)
            {
                result.messages = null;
            }
            else
            {
                result.messages = new String[messagesReceivedReport.Messages.Length];
                for (int i = 0; i < messagesReceivedReport.Messages.Length; i++)
                {
                    result.messages[i] = messagesReceivedReport.Messages[i];
                }
            }
            result.timeStamp = messagesReceivedReport.TimeStamp;
            return result;
        }
    }
}
