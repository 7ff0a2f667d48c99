// Stand-in for the MES: prints and reads the values that cross the iHap wire as XML.
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace MesStandIn
{
    public static class MesXml
    {
        public static string Text(object value)
        {
            if (value == null)
            {
                return "null";
            }
            var text = new StringWriter();
            using (var writer = XmlWriter.Create(text, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
            {
                new XmlSerializer(value.GetType()).Serialize(writer, value);
            }
            return text.ToString();
        }

        public static object Read(string path, Type type)
        {
            using (var reader = File.OpenText(path))
            {
                return new XmlSerializer(type).Deserialize(reader);
            }
        }
    }
}
