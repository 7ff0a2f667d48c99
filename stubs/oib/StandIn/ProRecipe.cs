// Stand-in for the bus SDK: a Pro recipe in the line model (<Recipe Name FullPath Setup CycleTime ConveyorLane> with its <BoardElement>s).
using System.Xml.Serialization;
using Asm.As.Oib.SiplacePro.LineControl.Contracts;

namespace Asm.As.Oib.StandIn
{
    public class ProRecipe
    {
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Full path; the name when left out.
        /// </summary>
        [XmlAttribute]
        public string FullPath { get; set; }

        /// <summary>
        /// The full path of the recipe's setup.
        /// </summary>
        [XmlAttribute]
        public string Setup { get; set; }

        [XmlAttribute]
        public int CycleTime { get; set; }

        [XmlAttribute]
        public ConveyorLanes ConveyorLane { get; set; }

        [XmlElement("BoardElement")]
        public ProBoardElement[] BoardElements { get; set; }
    }
}
