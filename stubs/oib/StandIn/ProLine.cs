// Stand-in for the bus SDK: a Pro line in the line model (<Line Name FullPath> with its <Station>s in order).
using System.Xml.Serialization;

namespace Asm.As.Oib.StandIn
{
    public class ProLine
    {
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Full path; the name when left out.
        /// </summary>
        [XmlAttribute]
        public string FullPath { get; set; }

        [XmlElement("Station")]
        public ProStation[] Stations { get; set; }
    }
}
