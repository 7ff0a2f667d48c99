// Stand-in for the bus SDK: a Pro station in the line model.
using System.Xml.Serialization;

namespace Asm.As.Oib.StandIn
{
    public class ProStation
    {
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Full path; the name when left out.
        /// </summary>
        [XmlAttribute]
        public string FullPath { get; set; }

        /// <summary>
        /// The machine type's name.
        /// </summary>
        [XmlAttribute]
        public string Type { get; set; }

        [XmlAttribute]
        public string IPAddress { get; set; }

        [XmlAttribute]
        public string SoftwareVersion { get; set; }

        [XmlAttribute]
        public string UserText { get; set; }
    }
}
