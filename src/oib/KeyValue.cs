/*
 * A plain string key and value; StatisticWorker prints each pair as one statistics line.
 */
using System;

namespace com.daltenor.oib
{
    public class KeyValue
    {
        public String key { get; set; }
        public String value { get; set; }
    }
}
