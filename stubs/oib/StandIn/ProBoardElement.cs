// Stand-in for the bus SDK: a board a recipe produces, in the line model.
using System.Xml.Serialization;
using Asm.As.Oib.SiplacePro.Proxy.Types;

namespace Asm.As.Oib.StandIn
{
    public class ProBoardElement
    {
        /// <summary>
        /// The full path of the board.
        /// </summary>
        [XmlAttribute]
        public string Board { get; set; }

        [XmlAttribute]
        public BoardSideType Side { get; set; }
    }
}
