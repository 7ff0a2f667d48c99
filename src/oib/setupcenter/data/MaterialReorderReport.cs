using System;

namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// A material reorder request (one entry despite the plural name).
    /// </summary>
    public class MaterialReorderReport
    {
        public String factoryLocation { get; set; }
        public MaterialReorderData reorders { get; set; }
        public DateTime timeStamp { get; set; }
    }
}
