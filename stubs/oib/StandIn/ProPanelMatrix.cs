// Stand-in for the bus SDK: a panel matrix in the line model (<PanelMatrix Name><Panel/></PanelMatrix>).
using System.Xml.Serialization;

namespace Asm.As.Oib.StandIn
{
    public class ProPanelMatrix
    {
        [XmlAttribute]
        public string Name { get; set; }

        public ProPanel Panel { get; set; }
    }
}
