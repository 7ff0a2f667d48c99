// Stand-in for the bus SDK: a Pro setup in the line model.
using System.Xml.Serialization;

namespace Asm.As.Oib.StandIn
{
    public class ProSetup
    {
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Full path; the name when left out.
        /// </summary>
        [XmlAttribute]
        public string FullPath { get; set; }

        /// <summary>
        /// The full path of the setup's line.
        /// </summary>
        [XmlAttribute]
        public string Line { get; set; }
    }
}
