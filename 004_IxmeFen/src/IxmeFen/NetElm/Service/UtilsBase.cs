/*
 * Provides shared XML serialization helpers for service request and response handling.
 * SerializeToXml turns an object into a standalone XmlDocument. The GetType and GetTypes methods
 * find elements that match the type's XmlRootAttribute name and namespace and deserialize them.
 * GetOuterXmlByNodeName and GetTypeXml let callers pull out a fragment as text and then
 * deserialize it. GetRandomRequestID makes request identifiers.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace IxmeFen.NetElm.Service
{
    public abstract class UtilsBase
    {
        /** The prefixes and namespaces a serialized request carries. */
        public abstract XmlSerializerNamespaces Namespaces50 { get; }

        private static string GetRootAttributeWarning(Type srcType)
        {
            return "You need to specify XmlRootAttribute on the type " + srcType.Name;
        }

        /** Serialize an object to XML. The root XmlNode is not serialized. */
        public XmlDocument SerializeToXml<TSource>(TSource source, XmlSerializerNamespaces ns)
        {
            var retDoc = new XmlDocument();
            // The writer from AppendChild writes straight into retDoc, and the content is only
            // committed when the writer is disposed, so the document is returned after the using
            // block.
            using (var xmlWriter = retDoc.CreateNavigator().AppendChild())
            {
                var xmlSer = new XmlSerializer(typeof(TSource));
                xmlSer.Serialize(xmlWriter, source, ns);
            }

            return retDoc;
        }

        /** Deserialize a type from XML element of type TSource if and only if TSource has XmlRootAttribute. */
        public TSource GetType<TSource>(XmlDocument xmlDoc)
        {
            // Inherited attributes count too, and exactly one is required; a type without
            // XmlRootAttribute goes to the else branch and fails with ArgumentException.
            object[] customAttributes = typeof(TSource).GetCustomAttributes(typeof(XmlRootAttribute), true);
            if (customAttributes.Length == 1)
            {
                XmlRootAttribute xmlRootAttribute = (XmlRootAttribute)customAttributes[0];
                // Matching uses both the root element name and its namespace, so an element with
                // the right name in another namespace is not found.
                XmlNodeList nodes = xmlDoc.GetElementsByTagName(xmlRootAttribute.ElementName, xmlRootAttribute.Namespace);
                if (nodes.Count == 0)
                {
                    /* Maybe empty response */
                    return default;
                }
                // Only the first matching element is deserialized, even when the document holds
                // several.
                StringReader reader = new StringReader(nodes[0].OuterXml);
                XmlSerializer mySerializer = new XmlSerializer(typeof(TSource));
                return (TSource)mySerializer.Deserialize(reader);
            }
            else
            {
                var warning = GetRootAttributeWarning(typeof(TSource));
                Console.WriteLine(warning);
                throw new ArgumentException(warning);
            }
        }

        /** Deserialize a type from XML element of type TSource if and only if TSource has XmlRootAttribute. */
        protected static TSource[] GetTypes<TSource>(XmlDocument xmlDoc)
        {
            object[] customAttributes = typeof(TSource).GetCustomAttributes(typeof(XmlRootAttribute), true);
            if (customAttributes.Length == 1)
            {
                XmlRootAttribute xmlRootAttribute = (XmlRootAttribute)customAttributes[0];
                XmlNodeList nodes = xmlDoc.GetElementsByTagName(xmlRootAttribute.ElementName, xmlRootAttribute.Namespace);
                // When nothing matches, callers get null rather than an empty array, so they must
                // check for null before iterating.
                if (nodes.Count == 0)
                {
                    /* Maybe empty response */
                    return null;
                }
                // The array is sized from the node count, and each match is deserialized in
                // document order.
                TSource[] rc = new TSource[nodes.Count];
                int i = 0;
                foreach (XmlNode n in nodes)
                {
                    StringReader reader = new StringReader(n.OuterXml);
                    XmlSerializer mySerializer = new XmlSerializer(typeof(TSource));
                    rc[i] = (TSource)mySerializer.Deserialize(reader);
                    i++;
                }

                return rc;
            }
            else
            {
                throw new ArgumentException(GetRootAttributeWarning(typeof(TSource)));
            }
        }

        protected static string GetOuterXmlByNodeName(XmlDocument xmlDoc, string praefix, string ns, string nodeName)
        {
            // The first lookup matches the literal qualified name as written in the document, so
            // it only succeeds when the document uses the same prefix.
            XmlNodeList nodes = xmlDoc.GetElementsByTagName(praefix + ":" + nodeName);
            if (nodes.Count > 0)
            {
                return nodes[0].OuterXml;
            }
            else
            {
                // The fallback binds the given prefix to ns, so the node is found whatever prefix
                // the document itself uses; if no node matches, SelectSingleNode yields null and
                // reading OuterXml throws NullReferenceException.
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlDoc.NameTable);
                nsmgr.AddNamespace(praefix, ns);
                string xpath = "//" + praefix + ":" + nodeName;
                return xmlDoc.DocumentElement.SelectSingleNode(xpath, nsmgr).OuterXml;
            }
        }

        /** Deserialize a type from XML element of type TSource. */
        protected static TSource GetTypeXml<TSource>(string xml)
        {
            StringReader reader = new StringReader(xml);
            XmlSerializer mySerializer = new XmlSerializer(typeof(TSource));
            return (TSource)mySerializer.Deserialize(reader);
        }

        /* Generates a random, upper case alphabetic string, 10 characters long (as required by SwissDec). */
        public static string GetRandomRequestID()
        {
            StringBuilder builder = new StringBuilder();
            Random random = new Random();
            for (int i = 0; i < 10; i++)
            {
                // NextDouble is in [0, 1), so the value lies in [65, 91) and its floor is 65 to
                // 90, which is 'A' to 'Z'; for example, 0.5 gives 78, which is 'N'.
                char ch = Convert.ToChar(Convert.ToInt32(Math.Floor(26 * random.NextDouble() + 65)));
                builder.Append(ch);
            }
            return builder.ToString();
        }
    }
}
