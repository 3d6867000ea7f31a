/*
 * Extends how a signature reference finds its target element: the standard lookup runs first, and
 * only when it finds nothing is the document searched for an attribute with local name Id in any
 * namespace.
 */
using System;
using System.Xml;
using System.Security.Cryptography.Xml;

namespace IxmeFen.NetElm.Service {

#region CustomIdSignedXml

    internal class CustomIdSignedXml : SignedXml
    {
        /// <summary>
        /// Custom attribute names, which are considered for whole XML doc.
        /// </summary>
        private static readonly string[] cIdAttrs = new string[] { "Id" };

        public CustomIdSignedXml(XmlDocument doc) : base(doc) { }

        public override XmlElement? GetIdElement(XmlDocument doc, string id) {

            XmlElement? result = base.GetIdElement(doc, id);
            if (result != null) {
                return result;
            }
            // The id goes inside a double-quoted XPath literal, so an id containing either quote
            // character is refused with null.
            if (id != null && (id.Contains('"') || id.Contains('\''))) {
                return null;
            }
            foreach (string attr in cIdAttrs) {
                // For id B1, an element carrying wsu:Id="B1" matches; SelectSingleNode returns the
                // first such element in document order.
                result = doc.SelectSingleNode("//*[@*[local-name()='"
                     + attr + "']=\"" + id + "\"]") as XmlElement;
                if (result != null) {
                    break;
                }
            }
            return result;
        }
    }
#endregion
}
