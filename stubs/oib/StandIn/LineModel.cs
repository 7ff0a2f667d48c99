// Stand-in for the bus SDK: the line model the stand-in bus server answers from (oib-line.xml beside the exe).
using System.IO;
using System.Xml.Serialization;
using Asm.As.Oib.Client;

namespace Asm.As.Oib.StandIn
{
    [XmlRoot("OibLine")]
    public class LineModel
    {
        /// <summary>
        /// The model loaded last; every access and events object works on it.
        /// </summary>
        public static LineModel Current { get; private set; }

        public SetupCenterModel SetupCenter { get; set; }

        [XmlArray("Services")]
        [XmlArrayItem("Service")]
        public ServiceEntry[] Services { get; set; }

        [XmlArray("ProxyVersions")]
        [XmlArrayItem("ProxyVersion")]
        public ProxyVersion[] ProxyVersions { get; set; }

        public ProModel Pro { get; set; }

        public LineControlModel LineControl { get; set; }

        public static LineModel Load(string path)
        {
            LineModel model;
            using (var reader = new StreamReader(path))
            {
                model = (LineModel)new XmlSerializer(typeof(LineModel)).Deserialize(reader);
            }
            if (model.SetupCenter == null)
            {
                model.SetupCenter = new SetupCenterModel();
            }
            model.SetupCenter.Resolve();
            Current = model;
            if (model.Pro != null)
            {
                model.Pro.Resolve();
            }
            return model;
        }
    }
}
