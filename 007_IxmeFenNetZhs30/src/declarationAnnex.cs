namespace IxmeFen.NetZhs30;

using System.Xml.Serialization;

/// <summary>
/// Data contract for one supporting document attached to a return. The namespace applies to the
/// type, while every element below is unqualified, so element names go out without a namespace
/// prefix.
/// </summary>
[XmlType(Namespace = "http://services.zh.ch/xmlns/thws/3/1")]
public class declarationAnnex
{
  /// <summary>
  /// Holds the category the document is filed under. CreateZHAnnex sets it from the application's
  /// annex enum.
  /// </summary>
  private annexType annexTypeField;

  private string annexNameField;

  private byte[] annexDataField;

  private string remarksField;

  /// <summary>
  /// The Order values fix the element sequence the schema expects: annexType, annexName, annexData,
  /// remarks. Renumbering them changes the XML that is sent.
  /// </summary>
  [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
  public annexType annexType
  {
    get
    {
      return annexTypeField;
    }
    set
    {
      annexTypeField = value;
    }
  }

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
  /// The raw document bytes are written as base64 text inside the element. A null array leaves the
  /// element out of the output.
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
  /// Excluded from XML. It always returns true, so any caller filtering annexes by this flag keeps
  /// every instance.
  /// </summary>
  [XmlIgnore]
  public bool IsUsed => true;

  // convert
  public static declarationAnnex CreateZHAnnex(Defines.ETaxZHAnnex enumID, string docDescr = null)
  {
    declarationAnnex a = new();

    // Only positive enum values are mapped. Zero or a negative value skips the switch, so
    // annexType keeps its default value rather than becoming eCH0196PDF.
    if (enumID > 0)
    {
      // Several source kinds share one annex category, for example ETZHAN_1200 through ETZHAN_1208
      // all become ann120. Any positive value not listed here falls through to eCH0196PDF, so a
      // new enum member is sent as a generic PDF annex until a case is added for it. Arm order
      // does not matter because each case is a distinct constant.
      a.annexType = enumID switch
      {
        Defines.ETaxZHAnnex.ETZHAN_1000 => annexType.ann100,
        Defines.ETaxZHAnnex.ETZHAN_1010 => annexType.ann101,
        Defines.ETaxZHAnnex.ETZHAN_1020 => annexType.ann102,
        Defines.ETaxZHAnnex.ETZHAN_1030 => annexType.ann103,
        Defines.ETaxZHAnnex.ETZHAN_1200 => annexType.ann120,
        Defines.ETaxZHAnnex.ETZHAN_1201 => annexType.ann120,
        Defines.ETaxZHAnnex.ETZHAN_1202 => annexType.ann120,
        Defines.ETaxZHAnnex.ETZHAN_1203 => annexType.ann120,
        Defines.ETaxZHAnnex.ETZHAN_1204 => annexType.ann120,
        Defines.ETaxZHAnnex.ETZHAN_1205 => annexType.ann120,
        Defines.ETaxZHAnnex.ETZHAN_1206 => annexType.ann120,
        Defines.ETaxZHAnnex.ETZHAN_1207 => annexType.ann120,
        Defines.ETaxZHAnnex.ETZHAN_1208 => annexType.ann120,
        Defines.ETaxZHAnnex.ETZHAN_1210 => annexType.ann121,
        Defines.ETaxZHAnnex.ETZHAN_1211 => annexType.ann121,
        Defines.ETaxZHAnnex.ETZHAN_1212 => annexType.ann121,
        Defines.ETaxZHAnnex.ETZHAN_1213 => annexType.ann121,
        Defines.ETaxZHAnnex.ETZHAN_1214 => annexType.ann121,
        Defines.ETaxZHAnnex.ETZHAN_1215 => annexType.ann121,
        Defines.ETaxZHAnnex.ETZHAN_1216 => annexType.ann121,
        Defines.ETaxZHAnnex.ETZHAN_1217 => annexType.ann121,
        Defines.ETaxZHAnnex.ETZHAN_1218 => annexType.ann121,
        Defines.ETaxZHAnnex.ETZHAN_1220 => annexType.ann122,
        Defines.ETaxZHAnnex.ETZHAN_1221 => annexType.ann122,
        Defines.ETaxZHAnnex.ETZHAN_1222 => annexType.ann122,
        Defines.ETaxZHAnnex.ETZHAN_1223 => annexType.ann122,
        Defines.ETaxZHAnnex.ETZHAN_1224 => annexType.ann122,
        Defines.ETaxZHAnnex.ETZHAN_1225 => annexType.ann122,
        Defines.ETaxZHAnnex.ETZHAN_1226 => annexType.ann122,
        Defines.ETaxZHAnnex.ETZHAN_1227 => annexType.ann122,
        Defines.ETaxZHAnnex.ETZHAN_1228 => annexType.ann122,
        Defines.ETaxZHAnnex.ETZHAN_1230 => annexType.ann123,
        Defines.ETaxZHAnnex.ETZHAN_1231 => annexType.ann123,
        Defines.ETaxZHAnnex.ETZHAN_1232 => annexType.ann123,
        Defines.ETaxZHAnnex.ETZHAN_1233 => annexType.ann123,
        Defines.ETaxZHAnnex.ETZHAN_1234 => annexType.ann123,
        Defines.ETaxZHAnnex.ETZHAN_1235 => annexType.ann123,
        Defines.ETaxZHAnnex.ETZHAN_1236 => annexType.ann123,
        Defines.ETaxZHAnnex.ETZHAN_1237 => annexType.ann123,
        Defines.ETaxZHAnnex.ETZHAN_1238 => annexType.ann123,
        Defines.ETaxZHAnnex.ETZHAN_1300 => annexType.ann130,
        Defines.ETaxZHAnnex.ETZHAN_1310 => annexType.ann131,
        Defines.ETaxZHAnnex.ETZHAN_1340 => annexType.ann134,
        Defines.ETaxZHAnnex.ETZHAN_1341 => annexType.ann134,
        Defines.ETaxZHAnnex.ETZHAN_1342 => annexType.ann134,
        Defines.ETaxZHAnnex.ETZHAN_1343 => annexType.ann134,
        Defines.ETaxZHAnnex.ETZHAN_1344 => annexType.ann134,
        Defines.ETaxZHAnnex.ETZHAN_1345 => annexType.ann134,
        Defines.ETaxZHAnnex.ETZHAN_1346 => annexType.ann134,
        Defines.ETaxZHAnnex.ETZHAN_1347 => annexType.ann134,
        Defines.ETaxZHAnnex.ETZHAN_1360 => annexType.ann136,
        Defines.ETaxZHAnnex.ETZHAN_1361 => annexType.ann136,
        Defines.ETaxZHAnnex.ETZHAN_1362 => annexType.ann136,
        Defines.ETaxZHAnnex.ETZHAN_1363 => annexType.ann136,
        Defines.ETaxZHAnnex.ETZHAN_1364 => annexType.ann136,
        Defines.ETaxZHAnnex.ETZHAN_1365 => annexType.ann136,
        Defines.ETaxZHAnnex.ETZHAN_1366 => annexType.ann136,
        Defines.ETaxZHAnnex.ETZHAN_1367 => annexType.ann136,
        Defines.ETaxZHAnnex.ETZHAN_1400 => annexType.ann140,
        Defines.ETaxZHAnnex.ETZHAN_1410 => annexType.ann140,
        Defines.ETaxZHAnnex.ETZHAN_1421 => annexType.ann142,
        Defines.ETaxZHAnnex.ETZHAN_1422 => annexType.ann142,
        Defines.ETaxZHAnnex.ETZHAN_1423 => annexType.ann142,
        Defines.ETaxZHAnnex.ETZHAN_1424 => annexType.ann142,
        Defines.ETaxZHAnnex.ETZHAN_1425 => annexType.ann142,
        Defines.ETaxZHAnnex.ETZHAN_1431 => annexType.ann142,
        Defines.ETaxZHAnnex.ETZHAN_1432 => annexType.ann142,
        Defines.ETaxZHAnnex.ETZHAN_1433 => annexType.ann142,
        Defines.ETaxZHAnnex.ETZHAN_1434 => annexType.ann142,
        Defines.ETaxZHAnnex.ETZHAN_1435 => annexType.ann142,
        Defines.ETaxZHAnnex.ETZHAN_1601 => annexType.ann160,
        Defines.ETaxZHAnnex.ETZHAN_1602 => annexType.ann160,
        Defines.ETaxZHAnnex.ETZHAN_1611 => annexType.ann161,
        Defines.ETaxZHAnnex.ETZHAN_1612 => annexType.ann161,
        Defines.ETaxZHAnnex.ETZHAN_1620 => annexType.ann162,
        Defines.ETaxZHAnnex.ETZHAN_1630 => annexType.ann163,
        Defines.ETaxZHAnnex.ETZHAN_1640 => annexType.ann164,
        Defines.ETaxZHAnnex.ETZHAN_1800 => annexType.ann180,
        Defines.ETaxZHAnnex.ETZHAN_1850 => annexType.ann185,
        Defines.ETaxZHAnnex.ETZHAN_2010 => annexType.ann213,
        Defines.ETaxZHAnnex.ETZHAN_2020 => annexType.ann213,
        Defines.ETaxZHAnnex.ETZHAN_2041 => annexType.ann213,
        Defines.ETaxZHAnnex.ETZHAN_2042 => annexType.ann213,
        Defines.ETaxZHAnnex.ETZHAN_2060 => annexType.ann213,
        Defines.ETaxZHAnnex.ETZHAN_2080 => annexType.ann213,
        Defines.ETaxZHAnnex.ETZHAN_2100 => annexType.ann213,
        Defines.ETaxZHAnnex.ETZHAN_2130 => annexType.ann213,
        Defines.ETaxZHAnnex.ETZHAN_2170 => annexType.ann217,
        Defines.ETaxZHAnnex.ETZHAN_2861 => annexType.ann213,
        Defines.ETaxZHAnnex.ETZHAN_2862 => annexType.ann213,
        Defines.ETaxZHAnnex.ETZHAN_2863 => annexType.ann213,
        Defines.ETaxZHAnnex.ETZHAN_2210 => annexType.ann233,
        Defines.ETaxZHAnnex.ETZHAN_2220 => annexType.ann233,
        Defines.ETaxZHAnnex.ETZHAN_2241 => annexType.ann233,
        Defines.ETaxZHAnnex.ETZHAN_2242 => annexType.ann233,
        Defines.ETaxZHAnnex.ETZHAN_2260 => annexType.ann233,
        Defines.ETaxZHAnnex.ETZHAN_2280 => annexType.ann233,
        Defines.ETaxZHAnnex.ETZHAN_2300 => annexType.ann233,
        Defines.ETaxZHAnnex.ETZHAN_2330 => annexType.ann233,
        Defines.ETaxZHAnnex.ETZHAN_2370 => annexType.ann237,
        Defines.ETaxZHAnnex.ETZHAN_2865 => annexType.ann233,
        Defines.ETaxZHAnnex.ETZHAN_2866 => annexType.ann233,
        Defines.ETaxZHAnnex.ETZHAN_2867 => annexType.ann233,
        Defines.ETaxZHAnnex.ETZHAN_2500 => annexType.ann250,
        Defines.ETaxZHAnnex.ETZHAN_2541 => annexType.ann254,
        Defines.ETaxZHAnnex.ETZHAN_2542 => annexType.ann254,
        Defines.ETaxZHAnnex.ETZHAN_2551 => annexType.ann255,
        Defines.ETaxZHAnnex.ETZHAN_2552 => annexType.ann255,
        Defines.ETaxZHAnnex.ETZHAN_2561 => annexType.ann256,
        Defines.ETaxZHAnnex.ETZHAN_2562 => annexType.ann256,
        Defines.ETaxZHAnnex.ETZHAN_2600 => annexType.ann260,
        Defines.ETaxZHAnnex.ETZHAN_2610 => annexType.ann261,
        Defines.ETaxZHAnnex.ETZHAN_6010 => annexType.ann601,
        Defines.ETaxZHAnnex.ETZHAN_6020 => annexType.ann602,
        Defines.ETaxZHAnnex.ETZHAN_6030 => annexType.ann603,
        Defines.ETaxZHAnnex.ETZHAN_6040 => annexType.ann604,
        Defines.ETaxZHAnnex.ETZHAN_6050 => annexType.ann605,
        Defines.ETaxZHAnnex.ETZHAN_9999 => annexType.ann999,
        Defines.ETaxZHAnnex.ETZHAN_2801 => annexType.ann280,
        Defines.ETaxZHAnnex.ETZHAN_2802 => annexType.ann280,
        Defines.ETaxZHAnnex.ETZHAN_2803 => annexType.ann280,
        Defines.ETaxZHAnnex.ETZHAN_2806 => annexType.ann280,
        Defines.ETaxZHAnnex.ETZHAN_2807 => annexType.ann280,
        Defines.ETaxZHAnnex.ETZHAN_2808 => annexType.ann280,
        Defines.ETaxZHAnnex.ETZHAN_2921 => annexType.ann292,
        Defines.ETaxZHAnnex.ETZHAN_2926 => annexType.ann292,
        Defines.ETaxZHAnnex.ETZHAN_2830 => annexType.ann283,
        Defines.ETaxZHAnnex.ETZHAN_2840 => annexType.ann284,
        Defines.ETaxZHAnnex.ETZHAN_2841 => annexType.ann281,
        Defines.ETaxZHAnnex.ETZHAN_2842 => annexType.ann284,
        Defines.ETaxZHAnnex.ETZHAN_2843 => annexType.ann284,
        Defines.ETaxZHAnnex.ETZHAN_2844 => annexType.ann284,
        Defines.ETaxZHAnnex.ETZHAN_2845 => annexType.ann284,
        Defines.ETaxZHAnnex.ETZHAN_2846 => annexType.ann284,
        Defines.ETaxZHAnnex.ETZHAN_3000 => annexType.ann300,
        Defines.ETaxZHAnnex.ETZHAN_3010 => annexType.ann301,
        Defines.ETaxZHAnnex.ETZHAN_3020 => annexType.ann302,
        Defines.ETaxZHAnnex.ETZHAN_3030 => annexType.ann303,
        Defines.ETaxZHAnnex.ETZHAN_3040 => annexType.ann304,
        Defines.ETaxZHAnnex.ETZHAN_3050 => annexType.ann305,
        Defines.ETaxZHAnnex.ETZHAN_3070 => annexType.ann307,
        Defines.ETaxZHAnnex.ETZHAN_3080 => annexType.ann308,
        Defines.ETaxZHAnnex.ETZHAN_3110 => annexType.ann311,
        Defines.ETaxZHAnnex.ETZHAN_3120 => annexType.ann312,
        Defines.ETaxZHAnnex.ETZHAN_3100 => annexType.ann3100,
        Defines.ETaxZHAnnex.ETZHAN_3101 => annexType.ann3101,
        Defines.ETaxZHAnnex.ETZHAN_3102 => annexType.ann3102,
        Defines.ETaxZHAnnex.ETZHAN_3130 => annexType.ann3130,
        Defines.ETaxZHAnnex.ETZHAN_3131 => annexType.ann3131,
        Defines.ETaxZHAnnex.ETZHAN_3132 => annexType.ann3132,
        Defines.ETaxZHAnnex.ETZHAN_3133 => annexType.ann3133,
        Defines.ETaxZHAnnex.ETZHAN_3240 => annexType.ann324,
        Defines.ETaxZHAnnex.ETZHAN_3740 => annexType.ann374,
        Defines.ETaxZHAnnex.ETZHAN_3760 => annexType.ann376,
        Defines.ETaxZHAnnex.ETZHAN_2301 => annexType.ann2300,
        Defines.ETaxZHAnnex.ETZHAN_2302 => annexType.ann2300,
        Defines.ETaxZHAnnex.ETZHAN_2303 => annexType.ann2300,
        Defines.ETaxZHAnnex.ETZHAN_2304 => annexType.ann2300,
        Defines.ETaxZHAnnex.ETZHAN_2305 => annexType.ann2300,
        Defines.ETaxZHAnnex.ETZHAN_2306 => annexType.ann2300,
        Defines.ETaxZHAnnex.ETZHAN_2307 => annexType.ann2300,
        Defines.ETaxZHAnnex.ETZHAN_4100 => annexType.ann4100,
        Defines.ETaxZHAnnex.ETZHAN_4101 => annexType.ann4100,
        Defines.ETaxZHAnnex.ETZHAN_4102 => annexType.ann4100,
        Defines.ETaxZHAnnex.ETZHAN_4103 => annexType.ann4100,
        Defines.ETaxZHAnnex.ETZHAN_4040 => annexType.ann416,
        Defines.ETaxZHAnnex.ETZHAN_4060 => annexType.ann416,
        Defines.ETaxZHAnnex.ETZHAN_4120 => annexType.ann416,
        Defines.ETaxZHAnnex.ETZHAN_4141 => annexType.ann416,
        Defines.ETaxZHAnnex.ETZHAN_4142 => annexType.ann416,
        Defines.ETaxZHAnnex.ETZHAN_4160 => annexType.ann416,
        Defines.ETaxZHAnnex.ETZHAN_5740 => annexType.ann574,
        Defines.ETaxZHAnnex.ETZHAN_4301 => annexType.ann430,
        Defines.ETaxZHAnnex.ETZHAN_4306 => annexType.ann430,
        Defines.ETaxZHAnnex.ETZHAN_5101 => annexType.ann510,
        Defines.ETaxZHAnnex.ETZHAN_5102 => annexType.ann510,
        Defines.ETaxZHAnnex.ETZHAN_5103 => annexType.ann510,
        Defines.ETaxZHAnnex.ETZHAN_5104 => annexType.ann510,
        Defines.ETaxZHAnnex.ETZHAN_5105 => annexType.ann510,
        Defines.ETaxZHAnnex.ETZHAN_5106 => annexType.ann510,
        Defines.ETaxZHAnnex.ETZHAN_5161 => annexType.ann510,
        Defines.ETaxZHAnnex.ETZHAN_5162 => annexType.ann510,
        Defines.ETaxZHAnnex.ETZHAN_5163 => annexType.ann510,
        Defines.ETaxZHAnnex.ETZHAN_5164 => annexType.ann510,
        Defines.ETaxZHAnnex.ETZHAN_5171 => annexType.ann510,
        Defines.ETaxZHAnnex.ETZHAN_5172 => annexType.ann510,
        Defines.ETaxZHAnnex.ETZHAN_5173 => annexType.ann510,
        Defines.ETaxZHAnnex.ETZHAN_5174 => annexType.ann510,
        _ => annexType.eCH0196PDF,
      };
    }

    // The description goes into remarks, not annexName. annexName and annexData stay null here and
    // have to be set by the caller before submitting.
    a.remarks = docDescr;
    return a;
  }
}
