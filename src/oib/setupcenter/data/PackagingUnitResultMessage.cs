using System;

namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// One message of a packaging unit result.
    /// </summary>
    public class PackagingUnitResultMessage
    {
        public String message { get; set; }
    }
}
