using System;

namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// One message of an external control result.
    /// </summary>
    public class ExternalControlResultMessage
    {
        public String message { get; set; }
    }
}
