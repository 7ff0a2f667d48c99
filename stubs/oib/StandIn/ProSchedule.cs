// Stand-in for the bus SDK: a Pro production schedule in the line model (<ProductionSchedule Name FullPath Line> with its <Element>s in order).
using System.Xml.Serialization;

namespace Asm.As.Oib.StandIn
{
    public class ProSchedule
    {
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Full path; the name when left out.
        /// </summary>
        [XmlAttribute]
        public string FullPath { get; set; }

        /// <summary>
        /// The full path of the schedule's line.
        /// </summary>
        [XmlAttribute]
        public string Line { get; set; }

        [XmlElement("Element")]
        public ProScheduleElement[] Elements { get; set; }
    }
}
