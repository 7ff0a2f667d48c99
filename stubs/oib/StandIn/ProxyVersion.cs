// Stand-in for the bus SDK: one entry of the proxy version report in the line model.
using System.Xml.Serialization;

namespace Asm.As.Oib.StandIn
{
    public class ProxyVersion
    {
        [XmlAttribute]
        public string Key { get; set; }

        [XmlAttribute]
        public string Value { get; set; }
    }
}
