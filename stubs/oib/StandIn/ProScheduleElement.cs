// Stand-in for the bus SDK: one element (job) of a production schedule in the line model.
using System.Xml.Serialization;

namespace Asm.As.Oib.StandIn
{
    public class ProScheduleElement
    {
        [XmlAttribute]
        public int ID { get; set; }

        [XmlAttribute]
        public string OrderID { get; set; }

        /// <summary>
        /// The full path of the element's recipe.
        /// </summary>
        [XmlAttribute]
        public string Recipe { get; set; }
    }
}
