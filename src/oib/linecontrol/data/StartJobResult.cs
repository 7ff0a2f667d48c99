using System;

namespace com.daltenor.oib.linecontrol.data
{
    /// <summary>
    /// The result of starting a job; errorText says why it failed.
    /// </summary>
    public class StartJobResult
    {
        public bool result { get; set; }
        public String errorText { get; set; }
    }
}
