/*
 * Holds a queue's name, its status text and its count of outstanding messages.
 */
using System;

namespace com.daltenor.oib
{
    public class QueueInfo
    {
        public int OutStandingMessages { get; set; }
        public String Status { get; set; }
        public String QueueName { get; set; }
    }
}
