/*
 * Models the service's reply to a submission: submitStEResponse holds one submitStEResult, which
 * returns four binary documents and one identifier string.
 */
namespace IxmeFen.NetZhs30;

using System.Xml.Serialization;

[XmlType(Namespace = "http://services.zh.ch/xmlns/thws/3/1")]
public class submitStEResponse
{
  [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
  public submitStEResult SubmitStEResult { get; set; }
}

[XmlType(Namespace = "http://services.zh.ch/xmlns/thws/3/1")]
public class submitStEResult
{
  /// <summary>
  /// Each byte array is read from base64 text into raw bytes. Unqualified elements carry no
  /// namespace, and the Order values fix the sequence receipt, ste, da1Pdf, taxCalculationPdf,
  /// bcId.
  /// </summary>
  [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "base64Binary", Order = 0)]
  public byte[] receipt { get; set; }
  [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "base64Binary", Order = 1)]
  public byte[] ste { get; set; }
  [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "base64Binary", Order = 2)]
  public byte[] da1Pdf { get; set; }
  [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "base64Binary", Order = 3)]
  public byte[] taxCalculationPdf { get; set; }
  [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
  public string bcId { get; set; }
}
