using System;

namespace com.daltenor.oib.siplacepro.data
{
    /// <summary>
    /// A setup and its line.
    /// </summary>
    public class Setup
    {
        public String setupName { get; set; }
        public Line line { get; set; }
    }
}
