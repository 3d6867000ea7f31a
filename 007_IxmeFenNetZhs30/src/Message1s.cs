/*
 * Carries the submitStE payload to the service and the submitStEResponse back as WCF message
 * contracts. With IsWrapped false, a contract adds no wrapper element, so its single body member
 * becomes the SOAP body's content directly.
 */
namespace IxmeFen.NetZhs30;

using System.ServiceModel;

#pragma warning disable CS1591

[MessageContract(IsWrapped = false)]
public class submitStERequest
{
  [MessageBodyMember(Namespace = "http://services.zh.ch/xmlns/thws/3/1", Order = 0)]
  public IxmeFen.NetZhs30.submitStE submitStE;

  public submitStERequest()
  {
  }

  /// <summary>
  /// Stores the given payload as it is, null included.
  /// </summary>
  public submitStERequest(IxmeFen.NetZhs30.submitStE submitStE)
  {
    this.submitStE = submitStE;
  }
}

[MessageContract(IsWrapped = false)]
public class submitStEResponse1
{
  [MessageBodyMember(Namespace = "http://services.zh.ch/xmlns/thws/3/1", Order = 0)]
  public IxmeFen.NetZhs30.submitStEResponse submitStEResponse;

  public submitStEResponse1()
  {
  }

  public submitStEResponse1(IxmeFen.NetZhs30.submitStEResponse submitStEResponse)
  {
    this.submitStEResponse = submitStEResponse;
  }
}

#pragma warning restore CS1591
