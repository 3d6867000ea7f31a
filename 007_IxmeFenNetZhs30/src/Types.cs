namespace IxmeFen.NetZhs30;

using System.ServiceModel;
using System.Xml.Serialization;

#pragma warning disable CS1591

/// <summary>
/// The category an annex is filed under. The first member is the default that an annex keeps when
/// CreateZHAnnex maps nothing; eCH0196PDF takes every other positive annex.
/// </summary>
[XmlType(Namespace = "http://services.zh.ch/xmlns/thws/3/1")]
public enum annexType
{
  ann100, ann101, ann102, ann103, ann120, ann121, ann122, ann123, ann130, ann131, ann134, ann136,
  ann140, ann142, ann160, ann161, ann162, ann163, ann164, ann180, ann185, ann213, ann217, ann233,
  ann237, ann250, ann254, ann255, ann256, ann260, ann261, ann280, ann281, ann283, ann284, ann292,
  ann300, ann301, ann302, ann303, ann304, ann305, ann307, ann308, ann311, ann312, ann324, ann374,
  ann376, ann416, ann430, ann510, ann574, ann601, ann602, ann603, ann604, ann605, ann999,
  ann2300, ann3100, ann3101, ann3102, ann3130, ann3131, ann3132, ann3133, ann4100, eCH0196PDF,
}

/// <summary>
/// The status types of getStEInformation, which nothing calls. The contract's serializer needs a
/// member in each; the service's other states are not known here.
/// </summary>
[XmlType(Namespace = "http://services.zh.ch/xmlns/thws/3/1")]
public enum bcStatus
{
  submitted,
}

[XmlType(Namespace = "http://services.zh.ch/xmlns/thws/3/1")]
public enum egovStEState
{
  submitted,
}

[XmlType(Namespace = "http://services.zh.ch/xmlns/thws/3/1")]
public enum validationProblemSeverity
{
  Info, Warning, Error, Fatal,
}

/// <summary>
/// The login takes user name and password; a strong login (loginTHUserStrong) is not called.
/// </summary>
[XmlType(Namespace = "http://services.zh.ch/xmlns/thws/3/1")]
public enum authenticationType
{
  password,
}

/// <summary>
/// The state of one deadline extension row. The callers compare a granted row with OK and with
/// valid: both name the one value that the service sends as "valid".
/// </summary>
[XmlType(Namespace = "http://services.zh.ch/xmlns/thws/3/1")]
public enum deadLineExtensionState
{
  valid, invalidMunicipalityId, invalidSVN, personNotInZH, missingField, fieldTooLong, duplicateSVNinTaxPeriod, invalidPID,
  [XmlIgnore] OK = valid,
}

/// <summary>
/// Body of changePassword. Nothing calls it, so it carries no member yet.
/// </summary>
[XmlType(Namespace = "http://services.zh.ch/xmlns/thws/3/1")]
public class changePassword
{
}

[XmlType(Namespace = "http://services.zh.ch/xmlns/thws/3/1")]
public class checkDeclarationData
{
  [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
  public string sessionId { get; set; }
  [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
  public int year { get; set; }
  [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "base64Binary", Order = 2)]
  public byte[] declarationData { get; set; }
  [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
  public string sourceSoftware { get; set; }
}

[XmlType(Namespace = "http://services.zh.ch/xmlns/thws/3/1")]
public class checkDeclarationDataResponse
{
  [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
  public declarationDataCheckResult declarationDataCheckResult { get; set; }
}

/// <summary>
/// The problems the check found, one validationProblem element each; null when there are none.
/// </summary>
[XmlType(Namespace = "http://services.zh.ch/xmlns/thws/3/1")]
public class declarationDataCheckResult
{
  [XmlElement("validationProblem", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
  public validationProblem[] validationProblem { get; set; }
}

[MessageContract(IsWrapped = false)]
public class checkDeclarationDataRequest
{
  [MessageBodyMember(Namespace = "http://services.zh.ch/xmlns/thws/3/1", Order = 0)]
  public IxmeFen.NetZhs30.checkDeclarationData checkDeclarationData;

  public checkDeclarationDataRequest()
  {
  }

  public checkDeclarationDataRequest(IxmeFen.NetZhs30.checkDeclarationData checkDeclarationData)
  {
    this.checkDeclarationData = checkDeclarationData;
  }
}

[MessageContract(IsWrapped = false)]
public class checkDeclarationDataResponse1
{
  [MessageBodyMember(Namespace = "http://services.zh.ch/xmlns/thws/3/1", Order = 0)]
  public IxmeFen.NetZhs30.checkDeclarationDataResponse checkDeclarationDataResponse;
}

/// <summary>
/// The CSV bytes of the extensions: a header line, then one line per person (UTF-8, ';').
/// </summary>
[XmlType(Namespace = "http://services.zh.ch/xmlns/thws/3/1")]
public class submitDeadlineExtensionsAsCSV
{
  [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
  public string sessionId { get; set; }
  [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "base64Binary", Order = 1)]
  public byte[] deadlineExtensions { get; set; }
  [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
  public string sourceSoftware { get; set; }
}

[XmlType(Namespace = "http://services.zh.ch/xmlns/thws/3/1")]
public class submitDeadlineExtensionsAsCSVResponse
{
  [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
  public deadLineExtensionSubmitResult DeadLineExtensionSubmitResult { get; set; }
}

[XmlType(Namespace = "http://services.zh.ch/xmlns/thws/3/1")]
public class deadLineExtensionSubmitResult
{
  [XmlElement("deadlineExtensionData", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
  public deadlineExtensionData[] deadlineExtensionData { get; set; }
}

/// <summary>
/// The answer to one CSV row. extensionDate is sent for a granted row only.
/// </summary>
[XmlType(Namespace = "http://services.zh.ch/xmlns/thws/3/1")]
public class deadlineExtensionData
{
  [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
  public string svn { get; set; }
  [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
  public string firstName { get; set; }
  [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
  public string lastName { get; set; }
  [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
  public string municipalityId { get; set; }
  [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
  public string municipalityName { get; set; }
  [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "date", Order = 5)]
  public System.DateTime extensionDate { get; set; }
  [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
  public deadLineExtensionState state { get; set; }
}

[MessageContract(IsWrapped = false)]
public class submitDeadlineExtensionsAsCSVRequest
{
  [MessageBodyMember(Namespace = "http://services.zh.ch/xmlns/thws/3/1", Order = 0)]
  public IxmeFen.NetZhs30.submitDeadlineExtensionsAsCSV submitDeadlineExtensionsAsCSV;

  public submitDeadlineExtensionsAsCSVRequest()
  {
  }

  public submitDeadlineExtensionsAsCSVRequest(IxmeFen.NetZhs30.submitDeadlineExtensionsAsCSV submitDeadlineExtensionsAsCSV)
  {
    this.submitDeadlineExtensionsAsCSV = submitDeadlineExtensionsAsCSV;
  }
}

[MessageContract(IsWrapped = false)]
public class submitDeadlineExtensionsAsCSVResponse1
{
  [MessageBodyMember(Namespace = "http://services.zh.ch/xmlns/thws/3/1", Order = 0)]
  public IxmeFen.NetZhs30.submitDeadlineExtensionsAsCSVResponse submitDeadlineExtensionsAsCSVResponse;
}

#pragma warning restore CS1591
