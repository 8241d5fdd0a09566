// Stand-in for the Nwc.XmlRpc library (not served by any package registry): XML-RPC values.
// Writes and reads the value types PrileTix and EntryNet exchange: int, boolean, string, double,
// base64 (byte[]), nil (null) and struct (the fault value).
namespace Nwc.XmlRpc
{
    using System;
    using System.Collections;
    using System.Globalization;
    using System.Xml;

    internal static class XmlRpcValue
    {
        public static void Write(XmlWriter writer, object value)
        {
            writer.WriteStartElement("value");
            switch (value)
            {
                case null:
                    writer.WriteElementString("nil", string.Empty);
                    break;
                case int i:
                    writer.WriteElementString("i4", i.ToString(CultureInfo.InvariantCulture));
                    break;
                case bool b:
                    writer.WriteElementString("boolean", b ? "1" : "0");
                    break;
                case double d:
                    writer.WriteElementString("double", d.ToString("R", CultureInfo.InvariantCulture));
                    break;
                case byte[] bytes:
                    writer.WriteElementString("base64", Convert.ToBase64String(bytes));
                    break;
                case IDictionary dictionary:
                    writer.WriteStartElement("struct");
                    foreach (DictionaryEntry entry in dictionary)
                    {
                        writer.WriteStartElement("member");
                        writer.WriteElementString("name", entry.Key.ToString());
                        Write(writer, entry.Value);
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                    break;
                // DateTime values, arrays and every other type not matched above fall here and are
                // sent as their ToString text. The XML-RPC standard has its own dateTime.iso8601
                // and array types for these.
                default:
                    writer.WriteElementString("string", value.ToString());
                    break;
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads the content of a value element.
        /// </summary>
        public static object Read(XmlElement value)
        {
            XmlElement typed = null;
            foreach (XmlNode node in value.ChildNodes)
            {
                if (node is XmlElement element)
                {
                    typed = element;
                    break;
                }
            }
            // A value without a type element is a string.
            if (typed == null)
            {
                return value.InnerText;
            }
            string text = typed.InnerText;
            switch (typed.Name)
            {
                case "i4":
                case "int":
                    return int.Parse(text.Trim(), CultureInfo.InvariantCulture);
                case "boolean":
                    return text.Trim() == "1";
                case "double":
                    return double.Parse(text.Trim(), CultureInfo.InvariantCulture);
                case "base64":
                    return Convert.FromBase64String(text.Trim());
                case "nil":
                    return null;
                case "string":
                    return text;
                case "struct":
                    Hashtable table = new Hashtable();
                    foreach (XmlElement member in typed.SelectNodes("member"))
                    {
                        table[member["name"].InnerText] = Read(member["value"]);
                    }
                    return table;
                default:
                    // Array and dateTime.iso8601 values, which the XML-RPC standard defines, end
                    // here with an XmlException in this stub.
                    throw new XmlException("Unsupported XML-RPC type '" + typed.Name + "'.");
            }
        }
    }
}
