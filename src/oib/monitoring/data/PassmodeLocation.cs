using System;

namespace com.daltenor.oib.monitoring.data
{
    /// <summary>
    /// The passmode status of one location.
    /// </summary>
    public class PassmodeLocation : ProcessingLocationAddress
    {
        public String passmodeStatusType { get; set; }
    }
}
