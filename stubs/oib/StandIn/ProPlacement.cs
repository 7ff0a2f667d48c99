// Stand-in for the bus SDK: a component placement in the line model.
using System.Xml.Serialization;

namespace Asm.As.Oib.StandIn
{
    public class ProPlacement
    {
        [XmlAttribute]
        public string RefDesignator { get; set; }

        /// <summary>
        /// The component's name; left out, the placement has no component.
        /// </summary>
        [XmlAttribute]
        public string Component { get; set; }

        [XmlAttribute]
        public bool Omit { get; set; }
    }
}
