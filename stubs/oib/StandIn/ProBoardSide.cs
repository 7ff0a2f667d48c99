// Stand-in for the bus SDK: one side of a board in the line model: its <Placement>s and <PanelMatrix>es.
using System.Xml.Serialization;

namespace Asm.As.Oib.StandIn
{
    public class ProBoardSide
    {
        [XmlElement("Placement")]
        public ProPlacement[] Placements { get; set; }

        [XmlElement("PanelMatrix")]
        public ProPanelMatrix[] PanelMatrices { get; set; }
    }
}
