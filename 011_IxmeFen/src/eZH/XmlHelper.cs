/*
 * Serializes objects into XML elements for the Zurich canton extension and supplies the namespace
 * prefixes and writer settings for writing the declaration. GetZHExtension serializes the element
 * through GetXMlFragment and wraps the result with the ZH canton code.
 */
using System.Xml;
using IxmeFen.ICT;
using System.Xml.Serialization;

namespace IxmeFen.eZH;

public static class XmlHelper {
  public static cantonExtensionType GetZHExtension<TElement>(this TElement cantonElement) {
    var extCanton = new cantonExtensionType() {
      Any = GetXMlFragment(cantonElement),
      canton = cantonFlAbbreviationType.ZH
    };
    return extCanton;
  }
  static public XmlElement GetXMlFragment<TElement>(TElement cantonElement) {
    XmlSerializer serializer = new(typeof(TElement));
    XmlDocument doc = new();
    // The writer appends into the empty document. Disposing it at the end of the using block
    // completes the write, so DocumentElement is read only afterwards.
    using (XmlWriter writer = doc.CreateNavigator().AppendChild()) { // Creates a writer at the end of the doc
      serializer.Serialize(writer, cantonElement, GetZHNamespaces());
    }
    return doc.DocumentElement; // Now you got your XML fragment
  }
  /// <summary>
  /// Maps fixed prefixes to the eCH, ZH and XML Schema instance namespaces, so serialized elements
  /// carry these short prefixes.
  /// </summary>
  static public XmlSerializerNamespaces GetZHNamespaces() {
    var zhNdb = new XmlSerializerNamespaces();
    zhNdb.Add("ech07", "http://www.ech.ch/xmlns/eCH-0007-f/6");
    zhNdb.Add("ech08", "http://www.ech.ch/xmlns/eCH-0008-f/3");
    zhNdb.Add("ech10", "http://www.ech.ch/xmlns/eCH-0010-f/6");
    zhNdb.Add("ech11", "http://www.ech.ch/xmlns/eCH-0011-f/8");
    zhNdb.Add("ech44", "http://www.ech.ch/xmlns/eCH-0044-f/4");
    zhNdb.Add("ech46", "http://www.ech.ch/xmlns/eCH-0046-f/4");
    zhNdb.Add("ech97", "http://www.ech.ch/xmlns/eCH-0097/3");
    zhNdb.Add("ssk", "http://www.ech.ch/xmlns/eCH-0119/3");
    zhNdb.Add("zh", "http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6");
    zhNdb.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");
    return zhNdb;
  }
  /// <summary>
  /// A smaller prefix set for the services namespace plus xsi.
  /// </summary>
  static public XmlSerializerNamespaces GetZHSNamespaces() {
    var zhSNdb = new XmlSerializerNamespaces();
    zhSNdb.Add("xs", "http://services.zh.ch/xmlns/thws/3/1");
    zhSNdb.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");
    return zhSNdb;
  }
  static public XmlWriterSettings GetXmlWriterSettings() {
    // Produces indented output with one attribute per line, keeps the XML declaration and drops
    // repeated namespace declarations.
    var settings = new XmlWriterSettings() {
      Indent = true,
      OmitXmlDeclaration = false,
      NewLineOnAttributes = true,
      NamespaceHandling = NamespaceHandling.OmitDuplicates,
      DoNotEscapeUriAttributes = true
    };
    return settings;
  }

}
