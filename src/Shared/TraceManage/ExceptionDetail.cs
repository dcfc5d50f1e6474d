/*
 * Carries one exception's type, source, message and stack, and turns them into XML text or UTF-8
 * bytes.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace GarveRel.Shared.TraceManage
{
    /// <summary>
    /// What the trace server receives about one exception, as UTF-8 XML.
    /// </summary>
    public class ExceptionDetail
    {
        public string ExceptionType { get; set; }
        public string ExceptionSource { get; set; }
        public string ExceptionMessage { get; set; }
        public string ExceptionStack { get; set; }

        public string SerializeToString()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(ExceptionDetail));
            // A plain StringWriter reports UTF-16, so the XML declaration would say utf-16. This
            // writer reports UTF-8, so the declaration matches the bytes that SeralizeToBytes
            // produces.
            using (StringWriter writer = new Utf8StringWriter())
            {
                serializer.Serialize(writer, this);
                return writer.ToString();
            }
        }

        public byte[] SeralizeToBytes()
        {
            // The same XML as SerializeToString, encoded as UTF-8.
            return Encoding.UTF8.GetBytes(SerializeToString());
        }

        private class Utf8StringWriter : StringWriter
        {
            public override Encoding Encoding
            {
                get { return Encoding.UTF8; }
            }
        }
    }
}
