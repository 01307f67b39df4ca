/*
 * Reads and writes objects as XML with XmlSerializer, to a file or to a string. The writers can
 * take a namespace set whose single empty-prefix-to-empty-namespace mapping keeps the xsi and xsd
 * declarations off the root element. The reader forbids DTDs and resolves no external entities.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace syneTia
{
    //xml读写
    [ComVisible(false)]
    public class MyXmlConverter
    {
        /// <summary>
        /// Built fresh on each get, so callers never share one namespace set.
        /// </summary>
        static XmlSerializerNamespaces BlankXmlSerializerNamespaces
        {
            get
            {
                var ns = new XmlSerializerNamespaces();
                ns.Add(String.Empty, String.Empty);
                return ns;
            }
        }
        /// <summary>
        /// 反序列化
        /// </summary>
        public static T Deserialize<T>(string fileName, Encoding encoding)
        {
            using (StreamReader fileReader = new StreamReader(fileName, encoding))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                // DtdProcessing.Prohibit makes a document with a DOCTYPE throw instead of loading,
                // and the null resolver fetches nothing external.
                T xmlData = (T)serializer.Deserialize(XmlReader.Create(fileReader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));
                fileReader.Close();
                return xmlData;
            }
        }
        /// <summary>
        /// 序列化
        /// </summary>
        public static void Serialize<T>(T sender, string fileName, Encoding encoding, bool blankNamespaces = false)
        {
            // Passing false for append means an existing file is overwritten, not extended.
            using (StreamWriter streamWriter = new StreamWriter(fileName, false, encoding))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                if (blankNamespaces)
                    serializer.Serialize(streamWriter, sender, BlankXmlSerializerNamespaces);
                else
                    serializer.Serialize(streamWriter, sender);
                streamWriter.Flush();
                streamWriter.Close();
            }
        }

        /// <summary>
        /// Serializes into memory instead of a file and returns the text; encoding is handed only
        /// to Stream2String for the conversion, not to the serializer.
        /// </summary>
        public static string Serialize<T>(T sender, Encoding encoding, bool blankNamespaces = false)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                if (blankNamespaces)
                    serializer.Serialize(ms, sender, BlankXmlSerializerNamespaces);
                else
                    serializer.Serialize(ms, sender);
                ms.Flush();
                var result = DataTypeConverter.Stream2String(ms, encoding);
                ms.Close();
                return result;
            }
        }
    }
}
