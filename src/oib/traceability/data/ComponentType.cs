/*
 * Plain property holder of three strings, each null until set.
 */
using System;

namespace com.daltenor.oib.traceability.data
{
    /// <summary>
    /// A component type.
    /// </summary>
    public class ComponentType
    {
        public String id { get; set; }
        public String name { get; set; }
        public String packForm { get; set; }
    }
}
