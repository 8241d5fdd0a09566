// Stand-in for the Nwc.XmlRpc library (not served by any package registry): the reply to a call.
// A fault carries a struct with faultCode and faultString as its Value.
namespace Nwc.XmlRpc
{
    using System.Collections;
    using System.IO;
    using System.Text;
    using System.Xml;

    public class XmlRpcResponse
    {
        public bool IsFault { get; set; }

        public object Value { get; set; }

        internal static XmlRpcResponse Fault(int code, string message)
        {
            Hashtable fault = new Hashtable();
            fault["faultCode"] = code;
            fault["faultString"] = message;
            return new XmlRpcResponse { IsFault = true, Value = fault };
        }

        internal byte[] ToXml()
        {
            MemoryStream xml = new MemoryStream();
            using (XmlWriter writer = XmlWriter.Create(xml, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                writer.WriteStartElement("methodResponse");
                if (IsFault)
                {
                    writer.WriteStartElement("fault");
                    XmlRpcValue.Write(writer, Value);
                    writer.WriteEndElement();
                }
                else
                {
                    writer.WriteStartElement("params");
                    writer.WriteStartElement("param");
                    XmlRpcValue.Write(writer, Value);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            return xml.ToArray();
        }

        internal static XmlRpcResponse Parse(string xml)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            XmlElement fault = (XmlElement)document.SelectSingleNode("/methodResponse/fault/value");
            if (fault != null)
            {
                return new XmlRpcResponse { IsFault = true, Value = XmlRpcValue.Read(fault) };
            }
            XmlElement value = (XmlElement)document.SelectSingleNode("/methodResponse/params/param/value");
            return new XmlRpcResponse { Value = value == null ? null : XmlRpcValue.Read(value) };
        }
    }
}
