using System;

namespace com.daltenor.oib.monitoring.data
{
    /// <summary>
    /// Fields common to all monitoring data.
    /// </summary>
    public class MonitoringData
    {
        public String factoryLayoutPath { get; set; }
    }
}
