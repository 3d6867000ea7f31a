/*
 * Describes a SOAP web service contract for WCF and a thin client over it. Each operation takes
 * and returns a message contract whose body is the operation's element, and the service's reply
 * action is accepted whatever it is. The client builds a request message from a body object and
 * sends it over its channel. The binding and the address come from the caller, not from a
 * configuration file.
 */
namespace IxmeFen.NetZhs30;

using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;

#pragma warning disable CS1591

/// <summary>
/// The trustee tax service's operations (SOAP 1.1, document/literal). Action is empty for all of
/// them, so the body element selects the operation.
/// </summary>
[ServiceContract(Namespace = "http://services.zh.ch/xmlns/thws/3/1", ConfigurationName = "IxmeFen.NetZhs30.THWebService")]
public interface THWebService
{
  /// <summary>
  /// SupportFaults makes SOAP faults deserialize with the XmlSerializer, like the bodies. The
  /// changePassword body has no members, so this operation sends an empty element.
  /// </summary>
  [OperationContract(Action = "", ReplyAction = "*")]
  [XmlSerializerFormat(SupportFaults = true)]
  Task<changePasswordResponse1> changePasswordAsync(changePasswordRequest request);

  /// <summary>
  /// The typed results in this interface are the "1" message classes, which wrap the body element
  /// returned by the service.
  /// </summary>
  [OperationContract(Action = "", ReplyAction = "*")]
  [XmlSerializerFormat(SupportFaults = true)]
  Task<pingResponse1> pingAsync(pingRequest request);

  [OperationContract(Action = "", ReplyAction = "*")]
  [XmlSerializerFormat(SupportFaults = true)]
  Task<submitStEResponse1> submitStEAsync(submitStERequest request);

  /// <summary>
  /// The only operation whose result type has no "1" suffix; its status enums each hold a single
  /// value, so any other status the service sends cannot be read.
  /// </summary>
  [OperationContract(Action = "", ReplyAction = "*")]
  [XmlSerializerFormat(SupportFaults = true)]
  Task<getStEInformationResponse> getStEInformationAsync(getStEInformationRequest request);

  [OperationContract(Action = "", ReplyAction = "*")]
  [XmlSerializerFormat(SupportFaults = true)]
  Task<resubmitStEResponse1> resubmitStEAsync(resubmitStERequest request);

  [OperationContract(Action = "", ReplyAction = "*")]
  [XmlSerializerFormat(SupportFaults = true)]
  Task<getStECopyResponse1> getStECopyAsync(getStECopyRequest request);

  [OperationContract(Action = "", ReplyAction = "*")]
  [XmlSerializerFormat(SupportFaults = true)]
  Task<getStEReceiptResponse1> getStEReceiptAsync(getStEReceiptRequest request);

  [OperationContract(Action = "", ReplyAction = "*")]
  [XmlSerializerFormat(SupportFaults = true)]
  Task<getStEDA1Response1> getStEDA1Async(getStEDA1Request request);

  [OperationContract(Action = "", ReplyAction = "*")]
  [XmlSerializerFormat(SupportFaults = true)]
  Task<getStETaxCalculationResponse1> getStETaxCalculationAsync(getStETaxCalculationRequest request);

  [OperationContract(Action = "", ReplyAction = "*")]
  [XmlSerializerFormat(SupportFaults = true)]
  Task<loginTHUserResponse1> loginTHUserAsync(loginTHUserRequest request);

  /// <summary>
  /// The strong login is declared here but has no wrapper in the client below.
  /// </summary>
  [OperationContract(Action = "", ReplyAction = "*")]
  [XmlSerializerFormat(SupportFaults = true)]
  Task<loginTHUserStrongResponse1> loginTHUserStrongAsync(loginTHUserStrongRequest request);

  [OperationContract(Action = "", ReplyAction = "*")]
  [XmlSerializerFormat(SupportFaults = true)]
  Task<getTermsOfUseToConfirmResponse1> getTermsOfUseToConfirmAsync(getTermsOfUseToConfirmRequest request);

  [OperationContract(Action = "", ReplyAction = "*")]
  [XmlSerializerFormat(SupportFaults = true)]
  Task<confirmTermsOfUseResponse1> confirmTermsOfUseAsync(confirmTermsOfUseRequest request);

  [OperationContract(Action = "", ReplyAction = "*")]
  [XmlSerializerFormat(SupportFaults = true)]
  Task<logoutResponse1> logoutAsync(logoutRequest request);

  /// <summary>
  /// The reply carries a declarationDataCheckResult whose validationProblem array is null when the
  /// check found no problems.
  /// </summary>
  [OperationContract(Action = "", ReplyAction = "*")]
  [XmlSerializerFormat(SupportFaults = true)]
  Task<checkDeclarationDataResponse1> checkDeclarationDataAsync(checkDeclarationDataRequest request);

  /// <summary>
  /// The body carries CSV bytes as base64, and the reply has one deadlineExtensionData per row.
  /// </summary>
  [OperationContract(Action = "", ReplyAction = "*")]
  [XmlSerializerFormat(SupportFaults = true)]
  Task<submitDeadlineExtensionsAsCSVResponse1> submitDeadlineExtensionsAsCSVAsync(submitDeadlineExtensionsAsCSVRequest request);
}

/// <summary>
/// The client of THWebService, with the operations the callers use; each wraps its body in the
/// operation's request message.
/// </summary>
public class THWebServiceClient : ClientBase<THWebService>
{
  /// <summary>
  /// ClientBase opens its channel the first time Channel is used, so the first call also pays for
  /// the setup.
  /// </summary>
  public THWebServiceClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
  {
  }

  /// <summary>
  /// Each wrapper puts its body object in the operation's unwrapped request message, so the body
  /// element is sent as the direct child of the SOAP Body.
  /// </summary>
  public Task<pingResponse1> pingAsync(ping ping) => Channel.pingAsync(new pingRequest(ping));
  public Task<loginTHUserResponse1> loginTHUserAsync(loginTHUser loginTHUser) => Channel.loginTHUserAsync(new loginTHUserRequest(loginTHUser));
  public Task<getTermsOfUseToConfirmResponse1> getTermsOfUseToConfirmAsync(getTermsOfUseToConfirm getTermsOfUseToConfirm) => Channel.getTermsOfUseToConfirmAsync(new getTermsOfUseToConfirmRequest(getTermsOfUseToConfirm));
  public Task<confirmTermsOfUseResponse1> confirmTermsOfUseAsync(confirmTermsOfUse confirmTermsOfUse) => Channel.confirmTermsOfUseAsync(new confirmTermsOfUseRequest(confirmTermsOfUse));
  public Task<logoutResponse1> logoutAsync(logout logout) => Channel.logoutAsync(new logoutRequest(logout));
  /// <summary>
  /// sessionId must come from an earlier loginTHUser reply; year and declarationData go as they
  /// are, the data as base64.
  /// </summary>
  public Task<checkDeclarationDataResponse1> checkDeclarationDataAsync(checkDeclarationData checkDeclarationData) => Channel.checkDeclarationDataAsync(new checkDeclarationDataRequest(checkDeclarationData));
  public Task<submitStEResponse1> submitStEAsync(submitStE submitStE) => Channel.submitStEAsync(new submitStERequest(submitStE));
  public Task<resubmitStEResponse1> resubmitStEAsync(resubmitStE resubmitStE) => Channel.resubmitStEAsync(new resubmitStERequest(resubmitStE));
  /// <summary>
  /// extensionDate is meaningful only when state is valid (OK), since the service sends it for
  /// granted rows only; on other rows it keeps its default.
  /// </summary>
  public Task<submitDeadlineExtensionsAsCSVResponse1> submitDeadlineExtensionsAsCSVAsync(submitDeadlineExtensionsAsCSV submitDeadlineExtensionsAsCSV) => Channel.submitDeadlineExtensionsAsCSVAsync(new submitDeadlineExtensionsAsCSVRequest(submitDeadlineExtensionsAsCSV));
}

#pragma warning restore CS1591
