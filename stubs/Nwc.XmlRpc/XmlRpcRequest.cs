// Stand-in for the Nwc.XmlRpc library (not served by any package registry): the client call.
// Send posts a methodCall over HTTP and returns the parsed methodResponse.
namespace Nwc.XmlRpc
{
    using System.Collections;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Xml;

    public class XmlRpcRequest
    {
        public string MethodName { get; set; }

        public IList Params { get; } = new ArrayList();

        public XmlRpcResponse Send(string url)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "text/xml";
            request.KeepAlive = false;
            request.ServicePoint.Expect100Continue = false;
            byte[] body = ToXml();
            request.ContentLength = body.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return XmlRpcResponse.Parse(reader.ReadToEnd());
            }
        }

        internal byte[] ToXml()
        {
            MemoryStream xml = new MemoryStream();
            using (XmlWriter writer = XmlWriter.Create(xml, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                writer.WriteStartElement("methodCall");
                writer.WriteElementString("methodName", MethodName);
                writer.WriteStartElement("params");
                foreach (object param in Params)
                {
                    writer.WriteStartElement("param");
                    XmlRpcValue.Write(writer, param);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            return xml.ToArray();
        }

        internal static XmlRpcRequest Parse(string xml)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            XmlRpcRequest request = new XmlRpcRequest();
            request.MethodName = document.SelectSingleNode("/methodCall/methodName").InnerText.Trim();
            foreach (XmlElement value in document.SelectNodes("/methodCall/params/param/value"))
            {
                request.Params.Add(XmlRpcValue.Read(value));
            }
            return request;
        }
    }
}
