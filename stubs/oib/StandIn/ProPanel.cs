// Stand-in for the bus SDK: a panel in the line model: its <Placement>s and its own <PanelMatrix>es.
using System.Xml.Serialization;

namespace Asm.As.Oib.StandIn
{
    public class ProPanel
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlElement("Placement")]
        public ProPlacement[] Placements { get; set; }

        [XmlElement("PanelMatrix")]
        public ProPanelMatrix[] PanelMatrices { get; set; }
    }
}
