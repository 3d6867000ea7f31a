/*
 * Sends version 5.0 salary declaration operations: each serializes its typed request through
 * Utils50 with the schema prefixes, hands the XML to the inherited Invoke with sign, encrypt and
 * doSua flags, and deserializes the returned SoapMessage into the typed response. Synchronous
 * methods block on the task from InvokeRequest; Async variants return that task with the raw
 * SoapMessage and leave deserializing to the caller, for example via GetResponse. Ping alone goes
 * unsigned and unencrypted, and no operation sets doSua. TestSoapFault turns a salary declaration
 * fault detail into a typed FaultException, reading it with the sdst prefix that
 * GetXmlNamespaceManager adds.
 */
using System;
using System.Xml;
using System.Threading.Tasks;
using System.ServiceModel;

namespace IxmeFen.NetElm.Service {
    /// <summary>
    /// Salary data reporting client for version 5.0.
    /// https://www.swissdec.ch/fileadmin/user_upload/Zusatzdokumente/Schema/Version_5.0/SalaryDeclarationService-5.0-20200220.xsd
    /// </summary>
    public class Transmitter50 : TransmitterBase, SalaryDeclarationPort {
        /// <summary>
        /// The ?? in the constructor falls back to this address only on null, so a setting that
        /// exists but is empty still replaces it.
        /// </summary>
        private const string cSVCURL = "https://tst.itserve.ch/swissdec/refapps/next/receiver/services/SalaryDeclarationService20200220";

        /// <summary>
        /// Setting (an environment variable) that points the service address elsewhere, such as at
        /// the receiver stand-in on this machine; without it the address above is used.
        /// </summary>
        public const string cSVCURL_SETTING = "IXMEFEN_ELM_URL";

        /// <summary>
        /// Created by the constructor; as an init property it can be replaced in an object
        /// initializer, and every serialization, deserialization and fault parse below goes through
        /// it.
        /// </summary>
        public Utils50 SvcUtils { get; init; }

        /// <summary>
        /// Swissdec Reference Application, Test Environment
        /// </summary>
        public Transmitter50() : base(Environment.GetEnvironmentVariable(cSVCURL_SETTING) ?? cSVCURL) {
            SvcUtils = new Utils50();
        }

        /// <summary>
        /// Serializing with Namespaces50 declares the sdst, sdc, sd and c prefixes in the request
        /// document.
        /// </summary>
        public XmlDocument GetRequest<TSource>(TSource request) {
            return SvcUtils.SerializeToXml(request, SvcUtils.Namespaces50);
        }

        /// <summary>
        /// Deserialization is left to SvcUtils.GetType, with TSource naming the expected type;
        /// InvokeResult passes in the SoapMessage returned by Invoke.
        /// </summary>
        public TSource GetResponse<TSource>(XmlDocument xmlDoc) {
            return SvcUtils.GetType<TSource>(xmlDoc);
        }

        /// <summary>
        /// Invoke SalaryDeclarationPort methods
        /// </summary>
        public Task<SoapMessage> InvokeRequest<TSource>(TSource request,
                        bool doSign, bool doEncrypt, bool doSua) {
            // Serialization runs before the call and outside any task, so an error in it is thrown
            // directly to the caller rather than through the returned task.
            XmlDocument docRequest = GetRequest(request);
            return Invoke(docRequest, doSign, doEncrypt, doSua);
        }

        public TResult InvokeResult<TSource, TResult>(TSource request,
                                bool doSign, bool doEncrypt, bool doSua) {
            // Result blocks the calling thread until the send completes; a failure inside the task
            // surfaces here as an AggregateException.
            SoapMessage message = InvokeRequest(request,
                                            doSign, doEncrypt, doSua).Result;
            return GetResponse<TResult>(message);
        }

        public PingResponse? Ping(PingRequest request) {
            return InvokeResult<PingRequest, PingResponse>(request,
                                   doSign: false, doEncrypt: false, doSua: false);
        }

        public Task<SoapMessage> PingAsync(PingRequest request) {
            return InvokeRequest(request, doSign: false, doEncrypt: false,
                                                                    doSua: false);
        }

        /// <summary>
        /// From here on, every operation, sync or async, passes doSign and doEncrypt as true and
        /// doSua as false, so changing the protection of one operation means editing both of its
        /// methods.
        /// </summary>
        public CheckInteroperabilityResponse? CheckInteroperability(CheckInteroperabilityRequest request) {
            return InvokeResult<CheckInteroperabilityRequest, CheckInteroperabilityResponse>(request,
                                   doSign: true, doEncrypt: true, doSua: false);
        }

        public Task<SoapMessage> CheckInteroperabilityAsync(CheckInteroperabilityRequest request) {
            return InvokeRequest(request, doSign: true, doEncrypt: true,
                                                                    doSua: false);
        }

        /// <summary>
        /// The generic arguments pick the types: the DeclareSalaryRequest is serialized, and a
        /// DeclareSalaryResponse is read back from the reply.
        /// </summary>
        public DeclareSalaryResponse? DeclareSalary(DeclareSalaryRequest request) {
            return InvokeResult<DeclareSalaryRequest, DeclareSalaryResponse>(request,
                                   doSign: true, doEncrypt: true, doSua: false);
        }

        public Task<SoapMessage> DeclareSalaryAsync(DeclareSalaryRequest request) {
            return InvokeRequest(request, doSign: true, doEncrypt: true,
                                                                    doSua: false);
        }

        /// <summary>
        /// The status, result and dialog operations below follow the same pattern and differ only
        /// in the request and response types passed to InvokeResult.
        /// </summary>
        public GetStatusFromDeclareSalaryResponse? GetStatusFromDeclareSalary(GetStatusFromDeclareSalaryRequest request) {
            return InvokeResult<GetStatusFromDeclareSalaryRequest, GetStatusFromDeclareSalaryResponse>(request,
                                   doSign: true, doEncrypt: true, doSua: false);
        }

        public Task<SoapMessage> GetStatusFromDeclareSalaryAsync(GetStatusFromDeclareSalaryRequest request) {
            return InvokeRequest(request, doSign: true, doEncrypt: true,
                                                                    doSua: false);
        }

        public GetResultFromDeclareSalaryResponse? GetResultFromDeclareSalary(GetResultFromDeclareSalaryRequest request) {
            return InvokeResult<GetResultFromDeclareSalaryRequest, GetResultFromDeclareSalaryResponse>(request,
                                   doSign: true, doEncrypt: true, doSua: false);
        }

        public Task<SoapMessage> GetResultFromDeclareSalaryAsync(GetResultFromDeclareSalaryRequest request) {
            return InvokeRequest(request, doSign: true, doEncrypt: true,
                                                                    doSua: false);
        }

        public DeclareMonthTotalResponse? DeclareMonthTotal(DeclareMonthTotalRequest request) {
            return InvokeResult<DeclareMonthTotalRequest, DeclareMonthTotalResponse>(request,
                                   doSign: true, doEncrypt: true, doSua: false);
        }

        public Task<SoapMessage> DeclareMonthTotalAsync(DeclareMonthTotalRequest request) {
            return InvokeRequest(request, doSign: true, doEncrypt: true,
                                                                    doSua: false);
        }

        public GetStatusFromDeclareMonthTotalResponse? GetStatusFromDeclareMonthTotal(GetStatusFromDeclareMonthTotalRequest request) {
            return InvokeResult<GetStatusFromDeclareMonthTotalRequest, GetStatusFromDeclareMonthTotalResponse>(request,
                                   doSign: true, doEncrypt: true, doSua: false);
        }

        public Task<SoapMessage> GetStatusFromDeclareMonthTotalAsync(GetStatusFromDeclareMonthTotalRequest request) {
            return InvokeRequest(request, doSign: true, doEncrypt: true,
                                                                    doSua: false);
        }

        public GetResultFromDeclareMonthTotalResponse? GetResultFromDeclareMonthTotal(GetResultFromDeclareMonthTotalRequest request) {
            return InvokeResult<GetResultFromDeclareMonthTotalRequest, GetResultFromDeclareMonthTotalResponse>(request,
                                   doSign: true, doEncrypt: true, doSua: false);
        }

        public Task<SoapMessage> GetResultFromDeclareMonthTotalAsync(GetResultFromDeclareMonthTotalRequest request) {
            return InvokeRequest(request, doSign: true, doEncrypt: true,
                                                                    doSua: false);
        }

        public GetDialogResponse? GetDialog(GetDialogRequest request) {
            return InvokeResult<GetDialogRequest, GetDialogResponse>(request,
                                   doSign: true, doEncrypt: true, doSua: false);
        }

        public Task<SoapMessage> GetDialogAsync(GetDialogRequest request) {
            return InvokeRequest(request, doSign: true,
                                    doEncrypt: true, doSua: false);
        }

        public ReplyDialogResponse? ReplyDialog(ReplyDialogRequest request) {
            return InvokeResult<ReplyDialogRequest, ReplyDialogResponse>(request,
                                   doSign: true, doEncrypt: true, doSua: false);
        }

        public Task<SoapMessage> ReplyDialogAsync(ReplyDialogRequest request) {
            return InvokeRequest(request, doSign: true, doEncrypt: true,
                                                                    doSua: false);
        }
        
        /// <summary>
        /// Runs the base fault check first, so if that check throws, this search never runs; only
        /// afterwards is a salary declaration fault looked for and thrown as
        /// FaultException&lt;SalaryDeclarationFaultType&gt;. Returning normally means neither check
        /// found a fault.
        /// </summary>
        protected override void TestSoapFault(XmlNode xmlNode,
                XmlNamespaceManager xmlNamespaceManager) {

            base.TestSoapFault(xmlNode, xmlNamespaceManager);
            // The unprefixed detail step matches only a detail element in no namespace, as XPath
            // 1.0 requires; the soap and sdst prefixes must be registered in the manager passed
            // in.
            XmlNode? node = xmlNode.SelectSingleNode(
                            "/soap:Envelope/soap:Body/soap:Fault/detail/" +
                            "sdst:SalaryDeclarationFault", xmlNamespaceManager
            );
            if (node != null) {
                // The fault's OuterXml is parsed again into a separate document, so FaultContext
                // and FaultState can be deserialized from it.
                throw new FaultException<SalaryDeclarationFaultType>(
                                    SvcUtils.GetSalaryDeclarationFault(node.OuterXml));
            }
        }

        public override XmlNamespaceManager GetXmlNamespaceManager(XmlDocument doc) {
            XmlNamespaceManager xmlNamespace = base.GetXmlNamespaceManager(doc);
            // The prefix the fault XPath in TestSoapFault uses.
            xmlNamespace.AddNamespace(Constants50.PREFIX_SDST,
                            Constants50.NS_SDST);
            return xmlNamespace;
        }
    }
}
