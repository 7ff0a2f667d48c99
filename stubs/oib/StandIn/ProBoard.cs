// Stand-in for the bus SDK: a Pro board in the line model (<Top> and <Bottom> side; a missing side is null).
using System.Xml.Serialization;

namespace Asm.As.Oib.StandIn
{
    public class ProBoard
    {
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Full path; the name when left out.
        /// </summary>
        [XmlAttribute]
        public string FullPath { get; set; }

        public ProBoardSide Top { get; set; }

        public ProBoardSide Bottom { get; set; }
    }
}
