/*
 * Models one annex of a tax declaration for XML exchange with the service: a category, a name, the
 * file bytes and free remarks, each kept in a plain field behind a serialized property.
 * CreateZHAnnex turns an internal ETaxZHAnnex value into the service's coarser annexType category
 * and stores the caller's description as remarks. It leaves name and data unset, so a caller fills
 * annexName and annexData on the returned object before it is serialized. The Order values fix the
 * element sequence type, name, data, remarks, and IsUsed never appears in the XML.
 */
namespace IxmeFen.NetZhs30;

using System.Xml.Serialization;

/// <summary>
/// The namespace applies to the type. The member elements are declared unqualified, so they are
/// written without that namespace prefix.
/// </summary>
[XmlType(Namespace = "http://services.zh.ch/xmlns/thws/3/1")]
public class declarationAnnex
{
  /// <summary>
  /// Backing field for annexType. Until it is assigned it holds default(annexType), the enum's zero
  /// value, and CreateZHAnnex keeps that value when enumID is not positive.
  /// </summary>
  private annexType annexTypeField;

  /// <summary>
  /// Backing field for annexName. It stays null until a caller sets it, because CreateZHAnnex never
  /// assigns it.
  /// </summary>
  private string annexNameField;

  /// <summary>
  /// Raw file content of the annex. It stays null until set, and CreateZHAnnex does not fill it.
  /// </summary>
  private byte[] annexDataField;

  /// <summary>
  /// Free text for the annex. CreateZHAnnex copies its docDescr argument here, which is null when
  /// that argument is omitted.
  /// </summary>
  private string remarksField;

  /// <summary>
  /// First element of the annex, written as the enum member's XML name. It is a non-nullable enum
  /// with no matching Specified property, so the element is always emitted, even on an object whose
  /// type was never set.
  /// </summary>
  [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
  public annexType annexType
  {
    get
    {
      return annexTypeField;
    }
    // Stores the value without any check, so any annexType member is accepted, including one that
    // CreateZHAnnex never produces.
    set
    {
      annexTypeField = value;
    }
  }

  /// <summary>
  /// Second element. A null name is left out of the XML because the element is not marked nullable,
  /// so an annex built only by CreateZHAnnex has no name element.
  /// </summary>
  [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
  public string annexName
  {
    get
    {
      return annexNameField;
    }
    set
    {
      annexNameField = value;
    }
  }

  /// <summary>
  /// Third element. The serializer writes the bytes as base64 text and decodes them on read, so
  /// callers deal only with raw bytes. A null array is omitted rather than written empty.
  /// </summary>
  [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "base64Binary", Order = 2)]
  public byte[] annexData
  {
    get
    {
      return annexDataField;
    }
    set
    {
      annexDataField = value;
    }
  }

  /// <summary>
  /// Last element. A null value, such as the one CreateZHAnnex stores when no docDescr is passed,
  /// is left out of the XML.
  /// </summary>
  [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
  public string remarks
  {
    get
    {
      return remarksField;
    }
    set
    {
      remarksField = value;
    }
  }

  /// <summary>
  /// Always true, whatever the annex holds. XmlIgnore keeps it out of the serialized element, so it
  /// never changes the message sent to the service.
  /// </summary>
  [XmlIgnore]
  public bool IsUsed => true;

  // convert
  public static declarationAnnex CreateZHAnnex(Defines.ETaxZHAnnex enumID, string docDescr = null)
  {
    // The target-typed new() creates an object with every field at its default: annexType is at
    // the zero value, and name, data and remarks are null. The method only changes annexType and
    // remarks, so the name and data still arrive null at the return.
    declarationAnnex a = new();

    // Only positive values reach the mapping. Zero or a negative value skips the switch and leaves
    // annexType at default(annexType) instead of reaching the eCH0196PDF fallback arm. Worked
    // cases: edv0141_ gives ann140, edv2860b gives ann213, edv2861a gives ann233, edv0404_ gives
    // ann416, and edv0519d gives ann510. Because the mapping is many-to-one, the resulting
    // annexType cannot tell which source value produced it.
    if (enumID > 0)
    {
      // Several source kinds share one annex category, for example edv0120_ through edv0120h
      // all become ann120. Any positive value not listed here falls through to eCH0196PDF, so a
      // new enum member is sent as a generic PDF annex until a case is added for it. Arm order
      // does not matter because each case is a distinct constant.
      a.annexType = enumID switch
      {
        Defines.ETaxZHAnnex.edv0100_ => annexType.ann100,
        Defines.ETaxZHAnnex.edv0101_ => annexType.ann101,
        Defines.ETaxZHAnnex.edv0102_ => annexType.ann102,
        Defines.ETaxZHAnnex.edv0103_ => annexType.ann103,
        Defines.ETaxZHAnnex.edv0120_ => annexType.ann120,
        Defines.ETaxZHAnnex.edv0120a => annexType.ann120,
        Defines.ETaxZHAnnex.edv0120b => annexType.ann120,
        Defines.ETaxZHAnnex.edv0120c => annexType.ann120,
        Defines.ETaxZHAnnex.edv0120d => annexType.ann120,
        Defines.ETaxZHAnnex.edv0120e => annexType.ann120,
        Defines.ETaxZHAnnex.edv0120f => annexType.ann120,
        Defines.ETaxZHAnnex.edv0120g => annexType.ann120,
        Defines.ETaxZHAnnex.edv0120h => annexType.ann120,
        Defines.ETaxZHAnnex.edv0121_ => annexType.ann121,
        Defines.ETaxZHAnnex.edv0121a => annexType.ann121,
        Defines.ETaxZHAnnex.edv0121b => annexType.ann121,
        Defines.ETaxZHAnnex.edv0121c => annexType.ann121,
        Defines.ETaxZHAnnex.edv0121d => annexType.ann121,
        Defines.ETaxZHAnnex.edv0121e => annexType.ann121,
        Defines.ETaxZHAnnex.edv0121f => annexType.ann121,
        Defines.ETaxZHAnnex.edv0121g => annexType.ann121,
        Defines.ETaxZHAnnex.edv0121h => annexType.ann121,
        Defines.ETaxZHAnnex.edv0122_ => annexType.ann122,
        Defines.ETaxZHAnnex.edv0122a => annexType.ann122,
        Defines.ETaxZHAnnex.edv0122b => annexType.ann122,
        Defines.ETaxZHAnnex.edv0122c => annexType.ann122,
        Defines.ETaxZHAnnex.edv0122d => annexType.ann122,
        Defines.ETaxZHAnnex.edv0122e => annexType.ann122,
        Defines.ETaxZHAnnex.edv0122f => annexType.ann122,
        Defines.ETaxZHAnnex.edv0122g => annexType.ann122,
        Defines.ETaxZHAnnex.edv0122h => annexType.ann122,
        Defines.ETaxZHAnnex.edv0123_ => annexType.ann123,
        Defines.ETaxZHAnnex.edv0123a => annexType.ann123,
        Defines.ETaxZHAnnex.edv0123b => annexType.ann123,
        Defines.ETaxZHAnnex.edv0123c => annexType.ann123,
        Defines.ETaxZHAnnex.edv0123d => annexType.ann123,
        Defines.ETaxZHAnnex.edv0123e => annexType.ann123,
        Defines.ETaxZHAnnex.edv0123f => annexType.ann123,
        Defines.ETaxZHAnnex.edv0123g => annexType.ann123,
        Defines.ETaxZHAnnex.edv0123h => annexType.ann123,
        Defines.ETaxZHAnnex.edv0130_ => annexType.ann130,
        Defines.ETaxZHAnnex.edv0131_ => annexType.ann131,
        Defines.ETaxZHAnnex.edv0134_ => annexType.ann134,
        Defines.ETaxZHAnnex.edv0134a => annexType.ann134,
        Defines.ETaxZHAnnex.edv0134b => annexType.ann134,
        Defines.ETaxZHAnnex.edv0134c => annexType.ann134,
        Defines.ETaxZHAnnex.edv0134d => annexType.ann134,
        Defines.ETaxZHAnnex.edv0134e => annexType.ann134,
        Defines.ETaxZHAnnex.edv0134f => annexType.ann134,
        Defines.ETaxZHAnnex.edv0134g => annexType.ann134,
        Defines.ETaxZHAnnex.edv0136_ => annexType.ann136,
        Defines.ETaxZHAnnex.edv0136a => annexType.ann136,
        Defines.ETaxZHAnnex.edv0136b => annexType.ann136,
        Defines.ETaxZHAnnex.edv0136c => annexType.ann136,
        Defines.ETaxZHAnnex.edv0136d => annexType.ann136,
        Defines.ETaxZHAnnex.edv0136e => annexType.ann136,
        Defines.ETaxZHAnnex.edv0136f => annexType.ann136,
        Defines.ETaxZHAnnex.edv0136g => annexType.ann136,
        Defines.ETaxZHAnnex.edv0140_ => annexType.ann140,
        Defines.ETaxZHAnnex.edv0141_ => annexType.ann140,
        Defines.ETaxZHAnnex.edv0142a => annexType.ann142,
        Defines.ETaxZHAnnex.edv0142b => annexType.ann142,
        Defines.ETaxZHAnnex.edv0142c => annexType.ann142,
        Defines.ETaxZHAnnex.edv0142d => annexType.ann142,
        Defines.ETaxZHAnnex.edv0142e => annexType.ann142,
        Defines.ETaxZHAnnex.edv0143a => annexType.ann142,
        Defines.ETaxZHAnnex.edv0143b => annexType.ann142,
        Defines.ETaxZHAnnex.edv0143c => annexType.ann142,
        Defines.ETaxZHAnnex.edv0143d => annexType.ann142,
        Defines.ETaxZHAnnex.edv0143e => annexType.ann142,
        Defines.ETaxZHAnnex.edv0160a => annexType.ann160,
        Defines.ETaxZHAnnex.edv0160b => annexType.ann160,
        Defines.ETaxZHAnnex.edv0161a => annexType.ann161,
        Defines.ETaxZHAnnex.edv0161b => annexType.ann161,
        Defines.ETaxZHAnnex.edv0162_ => annexType.ann162,
        Defines.ETaxZHAnnex.edv0163_ => annexType.ann163,
        Defines.ETaxZHAnnex.edv0164_ => annexType.ann164,
        Defines.ETaxZHAnnex.edv0180_ => annexType.ann180,
        Defines.ETaxZHAnnex.edv0185_ => annexType.ann185,
        Defines.ETaxZHAnnex.edv0201_ => annexType.ann213,
        Defines.ETaxZHAnnex.edv0202_ => annexType.ann213,
        Defines.ETaxZHAnnex.edv0204a => annexType.ann213,
        Defines.ETaxZHAnnex.edv0204b => annexType.ann213,
        Defines.ETaxZHAnnex.edv0206_ => annexType.ann213,
        Defines.ETaxZHAnnex.edv0208_ => annexType.ann213,
        Defines.ETaxZHAnnex.edv0210_ => annexType.ann213,
        Defines.ETaxZHAnnex.edv0213_ => annexType.ann213,
        Defines.ETaxZHAnnex.edv0217_ => annexType.ann217,
        Defines.ETaxZHAnnex.edv2860a => annexType.ann213,
        Defines.ETaxZHAnnex.edv2860b => annexType.ann213,
        Defines.ETaxZHAnnex.edv2860c => annexType.ann213,
        Defines.ETaxZHAnnex.edv0221_ => annexType.ann233,
        Defines.ETaxZHAnnex.edv0222_ => annexType.ann233,
        Defines.ETaxZHAnnex.edv0224a => annexType.ann233,
        Defines.ETaxZHAnnex.edv0224b => annexType.ann233,
        Defines.ETaxZHAnnex.edv0226_ => annexType.ann233,
        Defines.ETaxZHAnnex.edv0228_ => annexType.ann233,
        Defines.ETaxZHAnnex.edv0230_ => annexType.ann233,
        Defines.ETaxZHAnnex.edv0233_ => annexType.ann233,
        Defines.ETaxZHAnnex.edv0237_ => annexType.ann237,
        Defines.ETaxZHAnnex.edv2861a => annexType.ann233,
        Defines.ETaxZHAnnex.edv2861b => annexType.ann233,
        Defines.ETaxZHAnnex.edv2861c => annexType.ann233,
        Defines.ETaxZHAnnex.edv0250_ => annexType.ann250,
        Defines.ETaxZHAnnex.edv0254a => annexType.ann254,
        Defines.ETaxZHAnnex.edv0254b => annexType.ann254,
        Defines.ETaxZHAnnex.edv0255a => annexType.ann255,
        Defines.ETaxZHAnnex.edv0255b => annexType.ann255,
        Defines.ETaxZHAnnex.edv0256a => annexType.ann256,
        Defines.ETaxZHAnnex.edv0256b => annexType.ann256,
        Defines.ETaxZHAnnex.edv0260_ => annexType.ann260,
        Defines.ETaxZHAnnex.edv0261_ => annexType.ann261,
        Defines.ETaxZHAnnex.edv0601_ => annexType.ann601,
        Defines.ETaxZHAnnex.edv0602_ => annexType.ann602,
        Defines.ETaxZHAnnex.edv0603_ => annexType.ann603,
        Defines.ETaxZHAnnex.edv0604_ => annexType.ann604,
        Defines.ETaxZHAnnex.edv0605_ => annexType.ann605,
        Defines.ETaxZHAnnex.edv0999_ => annexType.ann999,
        Defines.ETaxZHAnnex.edv0280a => annexType.ann280,
        Defines.ETaxZHAnnex.edv0280b => annexType.ann280,
        Defines.ETaxZHAnnex.edv0280c => annexType.ann280,
        Defines.ETaxZHAnnex.edv0280f => annexType.ann280,
        Defines.ETaxZHAnnex.edv0280g => annexType.ann280,
        Defines.ETaxZHAnnex.edv0280h => annexType.ann280,
        Defines.ETaxZHAnnex.edv0292a => annexType.ann292,
        Defines.ETaxZHAnnex.edv0292f => annexType.ann292,
        Defines.ETaxZHAnnex.edv0283_ => annexType.ann283,
        Defines.ETaxZHAnnex.edv0284_ => annexType.ann284,
        Defines.ETaxZHAnnex.edv0284a => annexType.ann284,
        Defines.ETaxZHAnnex.edv0284b => annexType.ann284,
        Defines.ETaxZHAnnex.edv0284c => annexType.ann284,
        Defines.ETaxZHAnnex.edv0284d => annexType.ann284,
        Defines.ETaxZHAnnex.edv0284e => annexType.ann284,
        Defines.ETaxZHAnnex.edv0284f => annexType.ann284,
        Defines.ETaxZHAnnex.edv0300_ => annexType.ann300,
        Defines.ETaxZHAnnex.edv0301_ => annexType.ann301,
        Defines.ETaxZHAnnex.edv0302_ => annexType.ann302,
        Defines.ETaxZHAnnex.edv0303_ => annexType.ann303,
        Defines.ETaxZHAnnex.edv0304_ => annexType.ann304,
        Defines.ETaxZHAnnex.edv0305_ => annexType.ann305,
        Defines.ETaxZHAnnex.edv0307_ => annexType.ann307,
        Defines.ETaxZHAnnex.edv0308_ => annexType.ann308,
        Defines.ETaxZHAnnex.edv0311_ => annexType.ann311,
        Defines.ETaxZHAnnex.edv0312_ => annexType.ann312,
        Defines.ETaxZHAnnex.edv3100_ => annexType.ann3100,
        Defines.ETaxZHAnnex.edv3101_ => annexType.ann3101,
        Defines.ETaxZHAnnex.edv3102_ => annexType.ann3102,
        Defines.ETaxZHAnnex.edv3130_ => annexType.ann3130,
        Defines.ETaxZHAnnex.edv3131_ => annexType.ann3131,
        Defines.ETaxZHAnnex.edv3132_ => annexType.ann3132,
        Defines.ETaxZHAnnex.edv3133_ => annexType.ann3133,
        Defines.ETaxZHAnnex.edv0324_ => annexType.ann324,
        Defines.ETaxZHAnnex.edv0374_ => annexType.ann374,
        Defines.ETaxZHAnnex.edv0376_ => annexType.ann376,
        Defines.ETaxZHAnnex.edv2300_ => annexType.ann2300,
        Defines.ETaxZHAnnex.edv2300a => annexType.ann2300,
        Defines.ETaxZHAnnex.edv2300b => annexType.ann2300,
        Defines.ETaxZHAnnex.edv2300c => annexType.ann2300,
        Defines.ETaxZHAnnex.edv2300d => annexType.ann2300,
        Defines.ETaxZHAnnex.edv2300e => annexType.ann2300,
        Defines.ETaxZHAnnex.edv2300f => annexType.ann2300,
        Defines.ETaxZHAnnex.edv4100_ => annexType.ann4100,
        Defines.ETaxZHAnnex.edv4100a => annexType.ann4100,
        Defines.ETaxZHAnnex.edv4100b => annexType.ann4100,
        Defines.ETaxZHAnnex.edv4100c => annexType.ann4100,
        Defines.ETaxZHAnnex.edv0404_ => annexType.ann416,
        Defines.ETaxZHAnnex.edv0406_ => annexType.ann416,
        Defines.ETaxZHAnnex.edv0412_ => annexType.ann416,
        Defines.ETaxZHAnnex.edv0414a => annexType.ann416,
        Defines.ETaxZHAnnex.edv0414b => annexType.ann416,
        Defines.ETaxZHAnnex.edv0416_ => annexType.ann416,
        Defines.ETaxZHAnnex.edv0574_ => annexType.ann574,
        Defines.ETaxZHAnnex.edv0430a => annexType.ann430,
        Defines.ETaxZHAnnex.edv0430f => annexType.ann430,
        Defines.ETaxZHAnnex.edv0510a => annexType.ann510,
        Defines.ETaxZHAnnex.edv0510b => annexType.ann510,
        Defines.ETaxZHAnnex.edv0510c => annexType.ann510,
        Defines.ETaxZHAnnex.edv0510d => annexType.ann510,
        Defines.ETaxZHAnnex.edv0510e => annexType.ann510,
        Defines.ETaxZHAnnex.edv0510f => annexType.ann510,
        Defines.ETaxZHAnnex.edv0516a => annexType.ann510,
        Defines.ETaxZHAnnex.edv0516b => annexType.ann510,
        Defines.ETaxZHAnnex.edv0516c => annexType.ann510,
        Defines.ETaxZHAnnex.edv0516d => annexType.ann510,
        Defines.ETaxZHAnnex.edv0519a => annexType.ann510,
        Defines.ETaxZHAnnex.edv0519b => annexType.ann510,
        Defines.ETaxZHAnnex.edv0519c => annexType.ann510,
        Defines.ETaxZHAnnex.edv0519d => annexType.ann510,
        _ => annexType.eCH0196PDF,
      };
    }

    // Assigned after the mapping, whatever enumID was, so a non-positive id still keeps its
    // description. A call like CreateZHAnnex(edv0121c, "statement") gives annexType ann121 and
    // remarks "statement", while an omitted docDescr leaves remarks null.
    a.remarks = docDescr;
    // The returned annex still has a null annexName and annexData. A caller sets them before the
    // annex is serialized, otherwise those elements are left out of the annex XML.
    return a;
  }
}
