/*
 * Declares the salary declaration operations as a WCF service contract, whose attribute fixes the
 * XML namespace of the messages and the name, SalaryDeclarationPort, under which configuration
 * refers to the contract. The operations come in pairs, and only the blocking form of each pair
 * returns a typed response. The async form returns the whole envelope instead, so a caller that
 * reads an answer asynchronously has to take it out of that message.
 */
using System.Threading.Tasks;
using IxmeFen.NetElm.Service;

/// <summary>
/// The operations of the salary declaration service, as the transmitter and the WCF client
/// implement them: each one in a blocking form and in an asynchronous form that returns the
/// answer's decrypted SOAP envelope.
/// </summary>
[System.ServiceModel.ServiceContractAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes", ConfigurationName="SalaryDeclarationPort")]
public interface SalaryDeclarationPort {
    DeclareSalaryResponse DeclareSalary(DeclareSalaryRequest request);
    Task<SoapMessage> DeclareSalaryAsync(DeclareSalaryRequest request);
    GetStatusFromDeclareSalaryResponse GetStatusFromDeclareSalary(GetStatusFromDeclareSalaryRequest request);
    Task<SoapMessage> GetStatusFromDeclareSalaryAsync(GetStatusFromDeclareSalaryRequest request);
    GetResultFromDeclareSalaryResponse GetResultFromDeclareSalary(GetResultFromDeclareSalaryRequest request);
    Task<SoapMessage> GetResultFromDeclareSalaryAsync(GetResultFromDeclareSalaryRequest request);
    /// <summary>
    /// Month totals mirror the salary declaration operations: a declaration, then separate status
    /// and result queries, each with its own request and response types.
    /// </summary>
    DeclareMonthTotalResponse DeclareMonthTotal(DeclareMonthTotalRequest request);
    Task<SoapMessage> DeclareMonthTotalAsync(DeclareMonthTotalRequest request);
    GetStatusFromDeclareMonthTotalResponse GetStatusFromDeclareMonthTotal(GetStatusFromDeclareMonthTotalRequest request);
    Task<SoapMessage> GetStatusFromDeclareMonthTotalAsync(GetStatusFromDeclareMonthTotalRequest request);
    GetResultFromDeclareMonthTotalResponse GetResultFromDeclareMonthTotal(GetResultFromDeclareMonthTotalRequest request);
    Task<SoapMessage> GetResultFromDeclareMonthTotalAsync(GetResultFromDeclareMonthTotalRequest request);
    /// <summary>
    /// The dialog operations stand apart from both kinds of declaration, since neither one takes a
    /// declaration or a month total request.
    /// </summary>
    GetDialogResponse GetDialog(GetDialogRequest request);
    Task<SoapMessage> GetDialogAsync(GetDialogRequest request);
    ReplyDialogResponse ReplyDialog(ReplyDialogRequest request);
    Task<SoapMessage> ReplyDialogAsync(ReplyDialogRequest request);
    PingResponse Ping(PingRequest request);
    Task<SoapMessage> PingAsync(PingRequest request);
    CheckInteroperabilityResponse CheckInteroperability(CheckInteroperabilityRequest request);
    Task<SoapMessage> CheckInteroperabilityAsync(CheckInteroperabilityRequest request);
}
