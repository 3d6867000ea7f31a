/*
 * Represents a SOAP envelope as an XmlDocument whose SoapHead and SoapBody properties point at its
 * Header and Body elements, either freshly built by the constructor or found again after loading
 * text.
 */
using System.Xml;

namespace IxmeFen.NetElm.Service {
    public sealed class SoapMessage : XmlDocument
    {
        public const string cSKIOID = "2.5.29.14";

    #region Properties

        public XmlElement SoapHead { get; private set; }
        public XmlElement SoapBody {  get; private set; }
    #endregion

        public SoapMessage() {
            XmlElement soapEnvelope
                = CreateElement(ELMConst.PREFIX_SOAP, "Envelope", ELMConst.NS_SOAP);

            AppendChild(soapEnvelope);
            SoapHead = new SoapHead(ELMConst.PREFIX_SOAP, "Header", ELMConst.NS_SOAP, this);
            soapEnvelope.AppendChild(SoapHead);
            SoapBody = new SoapBody(ELMConst.PREFIX_SOAP, "Body", ELMConst.NS_SOAP, this);
            soapEnvelope.AppendChild(SoapBody);
        }

        /// <summary>
        /// LoadXml replaces the default envelope, so both properties are looked up again in the
        /// SOAP namespace; a missing Header or Body leaves its property null, and the loaded
        /// elements are plain XmlElement instances. Input for which IsUsed is false returns the
        /// freshly built empty envelope.
        /// </summary>
        public static SoapMessage CreateFromString(string xmlString) {
            SoapMessage result = new SoapMessage();
            if (xmlString.IsUsed()) {
                result.LoadXml(xmlString);
                result.SoapHead = (XmlElement)result
                            .GetElementsByTagName("Header", ELMConst.NS_SOAP)[0];
                result.SoapBody = (XmlElement)result
                            .GetElementsByTagName("Body", ELMConst.NS_SOAP)[0];
            }

            return result;
        }
    }

    /// <summary>
    /// Exists only to reach the protected internal XmlElement constructor; SoapBody below does the
    /// same.
    /// </summary>
    class SoapHead : XmlElement
    {
        protected internal SoapHead(string prefix, string localName,
                             string namespaceUri, XmlDocument doc)
                             : base(prefix,  localName, namespaceUri, doc) { }
    }

    class SoapBody : XmlElement
    {
        protected internal SoapBody(string prefix, string localName,
                             string namespaceUri, XmlDocument doc)
                             : base(prefix, localName, namespaceUri, doc) { }
    }
}
