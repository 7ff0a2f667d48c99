/*
 * Shared names for the service and its description, the Windows event log type, and the log4net
 * logger name.
 */
using System;

namespace com.daltenor.mes.proxy
{
    public class Constants
    {
        public const String SERVICE_NAME = "dalteNor OIB Proxy";
        public const String SERVICE_DESC = "dalteNor OIB Proxy";
        public const String EVENT_TYPE = "Application";// Windows event type

        public const String LOGGER = "dalteNor-OIB";
    }
}
