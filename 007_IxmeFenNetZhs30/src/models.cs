/*
 * Defines the XML shapes of request and response messages for a SOAP-style service, for use with
 * the .NET XmlSerializer and the WCF message contract attributes. Each operation has a data class
 * holding its fields, such as getStECopy, and a message contract class named with a Request suffix
 * that makes that data class the root of the message body. Responses follow the same pattern, and
 * the contract class gets a 1 suffix where its name would clash with the data class, as in
 * getStECopyResponse1. A login response returns a sessionId, and every other request body except
 * loginTHUser has a sessionId field to carry it, while getStEInformation lists bcId values of the
 * kind the copy, receipt, DA1 and tax calculation requests take. The BaseMsgException hierarchy
 * gives error payloads that carry a message, with some subclasses adding structured detail.
 */
#pragma warning disable 1591

namespace IxmeFen.NetZhs30 {
    using System.Xml.Serialization;


    /// <summary>
    /// Request body for listing entries of one year. The four elements are written in Order
    /// sequence: sessionId, year, svn, then accessCode. All of them are unqualified, so only the
    /// body root element carries the service namespace.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", IncludeInSchema=true)]
    public class getStEInformation {
        
        private string sessionIdField;
        
        private int yearField;
        
        private string svnField;
        
        private string accessCodeField;
        
        /// <summary>
        /// Once any member of a type sets Order, XmlSerializer requires every serialized member of
        /// that type to set it too, so a new property here needs its own Order value or
        /// serialization fails.
        /// </summary>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
        
        /// <summary>
        /// int is a value type and has no matching Specified member, so a year is always written;
        /// if it is never set, the element carries 0.
        /// </summary>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public int year {
            get {
                return this.yearField;
            }
            set {
                this.yearField = value;
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string svn {
            get {
                return this.svnField;
            }
            set {
                this.svnField = value;
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string accessCode {
            get {
                return this.accessCodeField;
            }
            set {
                this.accessCodeField = value;
            }
        }
    }

    /// <summary>
    /// One entry in the getStEInformation result. Its bcId is the identifier the copy, receipt, DA1
    /// and tax calculation requests expect, and processData holds its history entries.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", IncludeInSchema=true)]
    public class stEInformation {
        
        private string bcIdField;
        
        /// <summary>
        /// Enum element. If no status is assigned, the field keeps the enum's zero value and that
        /// value is what gets serialized.
        /// </summary>
        private egovStEState statusField;
        
        /// <summary>
        /// DateTime is serialized as an xs:dateTime value; if it is not set, DateTime.MinValue is
        /// written.
        /// </summary>
        private System.DateTime lastModificationDateField;
        
        private processData[] processDataField;
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string bcId {
            get {
                return this.bcIdField;
            }
            set {
                this.bcIdField = value;
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public IxmeFen.NetZhs30.egovStEState status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public System.DateTime lastModificationDate {
            get {
                return this.lastModificationDateField;
            }
            set {
                this.lastModificationDateField = value;
            }
        }
        
        /// <summary>
        /// XmlElement on an array writes one processData element per item straight under
        /// stEInformation, with no wrapper element around them. A null array writes no processData
        /// elements at all.
        /// </summary>
        [XmlElement("processData", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public processData[] processData {
            get {
                return this.processDataField;
            }
            set {
                this.processDataField = value;
            }
        }
    }

    /// <summary>
    /// One entry in an stEInformation history, made of a status, a free-text message and a date,
    /// written in that order.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", IncludeInSchema=true)]
    public class processData {
        
        private bcStatus statusField;
        
        private string messageField;
        
        private System.DateTime dateField;
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public bcStatus status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public System.DateTime date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
    }

    /// <summary>
    /// IsWrapped=false means no extra operation wrapper element is added, so the single body member
    /// below becomes the root element of the SOAP body.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getStEInformationRequest {
        
        /// <summary>
        /// With no Name given, the body element takes the field name, getStEInformation, placed in
        /// the service namespace; its children stay unqualified as set on the data class.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", Order=0)]
        public getStEInformation getStEInformation;
        
        /// <summary>
        /// Parameterless constructor, so an empty message can be created and the body field
        /// assigned later; the other constructor sets the body in one step.
        /// </summary>
        public getStEInformationRequest() {
        }
        
        public getStEInformationRequest(getStEInformation getStEInformation) {
            this.getStEInformation = getStEInformation;
        }
    }

    /// <summary>
    /// Response message for getStEInformation. Unlike the other responses it has no separate data
    /// class, because its body is an array of stEInformation held directly in this contract.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getStEInformationResponse {
        
        /// <summary>
        /// A C# member cannot share its enclosing type's name, so the field is called
        /// getStEInformationResponse1, and Name sets the body element back to
        /// getStEInformationResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getStEInformationResponse", Namespace="http://services.zh.ch/xmlns/thws/3/1", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("StEInformation", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public stEInformation[] getStEInformationResponse1;
        
        public getStEInformationResponse() {
        }
        
        public getStEInformationResponse(stEInformation[] getStEInformationResponse1) {
            this.getStEInformationResponse1 = getStEInformationResponse1;
        }
    }
    
    /// <summary>
    /// Request body for resubmitting a declaration. It repeats the four getStEInformation fields at
    /// Order 0 to 3 and adds the declaration content, annexes and a source software string at Order
    /// 4 to 6.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", IncludeInSchema=true)]
    public class resubmitStE {
        
        private string sessionIdField;
        
        private int yearField;
        
        private string svnField;
        
        private string accessCodeField;
        
        private byte[] declarationDataField;
        
        private declarationAnnex[] declarationAnnexesField;
        
        private string sourceSoftwareField;
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public int year {
            get {
                return this.yearField;
            }
            set {
                this.yearField = value;
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string svn {
            get {
                return this.svnField;
            }
            set {
                this.svnField = value;
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string accessCode {
            get {
                return this.accessCodeField;
            }
            set {
                this.accessCodeField = value;
            }
        }
        
        /// <summary>
        /// The byte array is written as base64 text inside one declarationData element. For
        /// example, the three bytes 0x01 0x02 0x03 become the text AQID.
        /// </summary>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", Order=4)]
        public byte[] declarationData {
            get {
                return this.declarationDataField;
            }
            set {
                this.declarationDataField = value;
            }
        }
        
        /// <summary>
        /// XmlArray adds a declarationAnnexes wrapper element. XmlArrayItem has no name, so each
        /// item element takes its type name, declarationAnnex, inside that wrapper. This differs
        /// from processData, where items are written without a wrapper.
        /// </summary>
        [XmlArray(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        [XmlArrayItem(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public declarationAnnex[] declarationAnnexes {
            get {
                return this.declarationAnnexesField;
            }
            set {
                this.declarationAnnexesField = value;
            }
        }
        
        /// <summary>
        /// Highest Order in resubmitStE, so sourceSoftware is always the last child element in the
        /// body.
        /// </summary>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public string sourceSoftware {
            get {
                return this.sourceSoftwareField;
            }
            set {
                this.sourceSoftwareField = value;
            }
        }
    }
    
    /// <summary>
    /// Data class of the resubmit response. Its one element holds a submitStEResult value.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", IncludeInSchema=true)]
    public class resubmitStEResponse {
        
        private submitStEResult submitStEResultField;
        
        /// <summary>
        /// No element name is given, so the element is named after the property, SubmitStEResult,
        /// with a capital S. Renaming the property changes the name on the wire, and the same is
        /// true of every property here that lacks an explicit element name.
        /// </summary>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public submitStEResult SubmitStEResult {
            get {
                return this.submitStEResultField;
            }
            set {
                this.submitStEResultField = value;
            }
        }
    }

    /// <summary>
    /// Message contract whose body root is the resubmitStE element.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class resubmitStERequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", Order=0)]
        public resubmitStE resubmitStE;
        
        public resubmitStERequest() {
        }
        
        public resubmitStERequest(resubmitStE resubmitStE) {
            this.resubmitStE = resubmitStE;
        }
    }

    /// <summary>
    /// Carries the 1 suffix because resubmitStEResponse is already the data class. The body element
    /// still takes the field name resubmitStEResponse, so no Name override is needed, unlike
    /// getStEInformationResponse1.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class resubmitStEResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", Order=0)]
        public resubmitStEResponse resubmitStEResponse;
        
        public resubmitStEResponse1() {
        }
        
        public resubmitStEResponse1(resubmitStEResponse resubmitStEResponse) {
            this.resubmitStEResponse = resubmitStEResponse;
        }
    }
    
    /// <summary>
    /// Request body that asks for one entry's content by bcId within a session, written as
    /// sessionId then bcId.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", IncludeInSchema=true)]
    public class getStECopy {
        
        private string sessionIdField;
        
        private string bcIdField;
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string bcId {
            get {
                return this.bcIdField;
            }
            set {
                this.bcIdField = value;
            }
        }
    }
    
    /// <summary>
    /// Response data holding the returned content as one base64-encoded ste element.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", IncludeInSchema=true)]
    public class getStECopyResponse {
        
        private byte[] steField;
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", Order=0)]
        public byte[] ste {
            get {
                return this.steField;
            }
            set {
                this.steField = value;
            }
        }
    }

    /// <summary>
    /// Message contract whose body root is the getStECopy element.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getStECopyRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", Order=0)]
        public getStECopy getStECopy;
        
        public getStECopyRequest() {
        }
        
        public getStECopyRequest(getStECopy getStECopy) {
            this.getStECopy = getStECopy;
        }
    }

    /// <summary>
    /// Response message whose body root is the getStECopyResponse element.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getStECopyResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", Order=0)]
        public getStECopyResponse getStECopyResponse;
        
        public getStECopyResponse1() {
        }
        
        public getStECopyResponse1(getStECopyResponse getStECopyResponse) {
            this.getStECopyResponse = getStECopyResponse;
        }
    }
    
    /// <summary>
    /// Same two-field shape as getStECopy, sessionId then bcId, but for the receipt operation.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", IncludeInSchema=true)]
    public class getStEReceipt {
        
        private string sessionIdField;
        
        private string bcIdField;
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string bcId {
            get {
                return this.bcIdField;
            }
            set {
                this.bcIdField = value;
            }
        }
    }
    
    /// <summary>
    /// Returns the receipt as base64-encoded bytes in a single receipt element.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", IncludeInSchema=true)]
    public class getStEReceiptResponse {
        
        private byte[] receiptField;
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", Order=0)]
        public byte[] receipt {
            get {
                return this.receiptField;
            }
            set {
                this.receiptField = value;
            }
        }
    }

    /// <summary>
    /// Message contract whose body root is the getStEReceipt element.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getStEReceiptRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", Order=0)]
        public getStEReceipt getStEReceipt;
        
        public getStEReceiptRequest() {
        }
        
        public getStEReceiptRequest(getStEReceipt getStEReceipt) {
            this.getStEReceipt = getStEReceipt;
        }
    }

    /// <summary>
    /// Response message whose body root is the getStEReceiptResponse element.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getStEReceiptResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", Order=0)]
        public getStEReceiptResponse getStEReceiptResponse;
        
        public getStEReceiptResponse1() {
        }
        
        public getStEReceiptResponse1(getStEReceiptResponse getStEReceiptResponse) {
            this.getStEReceiptResponse = getStEReceiptResponse;
        }
    }
    
    /// <summary>
    /// Same sessionId and bcId shape as getStECopy and getStEReceipt. The name is kept as it
    /// stands.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", IncludeInSchema=true)]
    public class getStEDA1 {
        
        private string sessionIdField;
        
        private string bcIdField;
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string bcId {
            get {
                return this.bcIdField;
            }
            set {
                this.bcIdField = value;
            }
        }
    }
    
    /// <summary>
    /// Response data whose single steda1 element holds base64-encoded bytes.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", IncludeInSchema=true)]
    public class getStEDA1Response {
        
        private byte[] steda1Field;
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", Order=0)]
        public byte[] steda1 {
            get {
                return this.steda1Field;
            }
            set {
                this.steda1Field = value;
            }
        }
    }

    /// <summary>
    /// Message contract whose body root is the getStEDA1 element.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getStEDA1Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", Order=0)]
        public getStEDA1 getStEDA1;
        
        public getStEDA1Request() {
        }
        
        public getStEDA1Request(getStEDA1 getStEDA1) {
            this.getStEDA1 = getStEDA1;
        }
    }

    /// <summary>
    /// Response message whose body root is the getStEDA1Response element.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getStEDA1Response1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", Order=0)]
        public getStEDA1Response getStEDA1Response;
        
        public getStEDA1Response1() {
        }
        
        public getStEDA1Response1(getStEDA1Response getStEDA1Response) {
            this.getStEDA1Response = getStEDA1Response;
        }
    }
    
    /// <summary>
    /// The fourth request that takes sessionId and bcId. A bcId read from stEInformation can be
    /// passed to any of these four requests.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", IncludeInSchema=true)]
    public class getStETaxCalculation {
        
        private string sessionIdField;
        
        private string bcIdField;
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string bcId {
            get {
                return this.bcIdField;
            }
            set {
                this.bcIdField = value;
            }
        }
    }
    
    /// <summary>
    /// Response data whose single stetaxcalculation element holds base64-encoded bytes.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", IncludeInSchema=true)]
    public class getStETaxCalculationResponse {
        
        private byte[] stetaxcalculationField;
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", Order=0)]
        public byte[] stetaxcalculation {
            get {
                return this.stetaxcalculationField;
            }
            set {
                this.stetaxcalculationField = value;
            }
        }
    }

    /// <summary>
    /// Message contract whose body root is the getStETaxCalculation element.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getStETaxCalculationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", Order=0)]
        public getStETaxCalculation getStETaxCalculation;
        
        public getStETaxCalculationRequest() {
        }
        
        public getStETaxCalculationRequest(getStETaxCalculation getStETaxCalculation) {
            this.getStETaxCalculation = getStETaxCalculation;
        }
    }

    /// <summary>
    /// Response message whose body root is the getStETaxCalculationResponse element.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getStETaxCalculationResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", Order=0)]
        public getStETaxCalculationResponse getStETaxCalculationResponse;
        
        public getStETaxCalculationResponse1() {
        }
        
        public getStETaxCalculationResponse1(getStETaxCalculationResponse getStETaxCalculationResponse) {
            this.getStETaxCalculationResponse = getStETaxCalculationResponse;
        }
    }
    
    /// <summary>
    /// Abstract base of the error payloads. It derives from object, not System.Exception, so it is
    /// a data shape and cannot be thrown. Its message element is Order 0, and subclasses number
    /// their own elements from 1.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", IncludeInSchema=true)]
    public abstract class BaseMsgException {
        
        private string messageField;
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
    }

    /// <summary>
    /// This subclass and the next eight (AccountLocked through EGovServerUnavailable) add no
    /// members, so they serialize only the inherited message; only the type tells these cases
    /// apart.
    /// </summary>
    public class PasswordLockedException : BaseMsgException {
    }

    public class AccountLockedException : BaseMsgException {
    }

    public class InvalidPasswordException : BaseMsgException {
    }

    public class LoginFailedException : BaseMsgException {
    }

    public class StrongAuthenticationNeededException : BaseMsgException {
    }

    public class SessionExpiredException : BaseMsgException {
    }

    public class TermsOfUseNotConfirmedException : BaseMsgException {
    }

    public class StEInstanceLimitReachedException : BaseMsgException {
    }

    public class EGovServerUnavailableException : BaseMsgException {
    }
    
    /// <summary>
    /// Adds a list of validationProblem entries after the inherited message, so each problem has
    /// its own message, sources and severity.
    /// </summary>
    public class ValidationException : BaseMsgException {
        
        private validationProblem[] validationProblemField;
        
        /// <summary>
        /// Repeated validationProblem elements written with no wrapper. A null array writes none.
        /// </summary>
        [XmlElement("validationProblem", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public validationProblem[] validationProblem {
            get {
                return this.validationProblemField;
            }
            set {
                this.validationProblemField = value;
            }
        }
    }

    /// <summary>
    /// Reuses BaseMsgException only to inherit the message element; here it describes one problem
    /// within a ValidationException, not a separate error.
    /// </summary>
    public class validationProblem : BaseMsgException {
        
        private string[] sourceField;
        
        private validationProblemSeverity severityField;
        
        /// <summary>
        /// Zero or more source elements, written one after another with no wrapper.
        /// </summary>
        [XmlElement("source", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string[] source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
            }
        }
        
        /// <summary>
        /// Enum element. An unset field serializes its zero value.
        /// </summary>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public validationProblemSeverity severity {
            get {
                return this.severityField;
            }
            set {
                this.severityField = value;
            }
        }
    }

    /// <summary>
    /// Like validationProblem, it lists source strings, but it adds a free-text description where
    /// validationProblem has a severity.
    /// </summary>
    public class ImportException : BaseMsgException {
        
        private string[] sourceField;
        
        private string descriptionField;
        
        [XmlElement("source", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string[] source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
    }

    /// <summary>
    /// This subclass and the six after it, up to TechnicalException, also add no members and carry
    /// only the message.
    /// </summary>
    public class InvalidDataException : BaseMsgException {
    }

    public class WebserviceDisabledForTrusteeException : BaseMsgException {
    }

    public class AuthenticationTypeNotSupportedException : BaseMsgException {
    }

    public class PasswordChangeRequiredException : BaseMsgException {
    }

    public class MTanExpiredException : BaseMsgException {
    }

    public class DeadlineExtensionsDisabledException : BaseMsgException {
    }

    public class DeadlineExtensionsDisabledForTrusteeException : BaseMsgException {
    }

    public class TechnicalException : BaseMsgException {
    }
    
    /// <summary>
    /// Request body for the first login step. It is the only request body without a sessionId; its
    /// elements are written as username, password, then authType.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", IncludeInSchema=true)]
    public class loginTHUser {
        
        private string usernameField;
        
        private string passwordField;
        
        /// <summary>
        /// Enum element that is always written. If it is not set, it carries the enum's zero value.
        /// </summary>
        private authenticationType authTypeField;
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public IxmeFen.NetZhs30.authenticationType authType {
            get {
                return this.authTypeField;
            }
            set {
                this.authTypeField = value;
            }
        }
    }
    
    /// <summary>
    /// Holds the sessionId returned by the first login step, which the other request bodies carry
    /// in their sessionId field.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", IncludeInSchema=true)]
    public class loginTHUserResponse {
        
        private string sessionIdField;
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
    }

    /// <summary>
    /// Message contract whose body root is the loginTHUser element.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class loginTHUserRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", Order=0)]
        public loginTHUser loginTHUser;
        
        public loginTHUserRequest() {
        }
        
        public loginTHUserRequest(loginTHUser loginTHUser) {
            this.loginTHUser = loginTHUser;
        }
    }

    /// <summary>
    /// Response message whose body root is the loginTHUserResponse element.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class loginTHUserResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", Order=0)]
        public loginTHUserResponse loginTHUserResponse;
        
        public loginTHUserResponse1() {
        }
        
        public loginTHUserResponse1(loginTHUserResponse loginTHUserResponse) {
            this.loginTHUserResponse = loginTHUserResponse;
        }
    }
    
    /// <summary>
    /// Second login step. It sends an existing sessionId together with a key string, and its
    /// response returns a sessionId of its own.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", IncludeInSchema=true)]
    public class loginTHUserStrong {
        
        private string sessionIdField;
        
        private string keyField;
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
    }
    
    /// <summary>
    /// Holds the sessionId returned by the second login step.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", IncludeInSchema=true)]
    public class loginTHUserStrongResponse {
        
        private string sessionIdField;
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
    }

    /// <summary>
    /// Message contract whose body root is the loginTHUserStrong element.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class loginTHUserStrongRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", Order=0)]
        public loginTHUserStrong loginTHUserStrong;
        
        public loginTHUserStrongRequest() {
        }
        
        public loginTHUserStrongRequest(loginTHUserStrong loginTHUserStrong) {
            this.loginTHUserStrong = loginTHUserStrong;
        }
    }

    /// <summary>
    /// Response message whose body root is the loginTHUserStrongResponse element.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class loginTHUserStrongResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", Order=0)]
        public loginTHUserStrongResponse loginTHUserStrongResponse;
        
        public loginTHUserStrongResponse1() {
        }
        
        public loginTHUserStrongResponse1(loginTHUserStrongResponse loginTHUserStrongResponse) {
            this.loginTHUserStrongResponse = loginTHUserStrongResponse;
        }
    }
    
    /// <summary>
    /// Request body asking, within a session, for the terms-of-use text to confirm.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", IncludeInSchema=true)]
    public class getTermsOfUseToConfirm {
        
        private string sessionIdField;
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
    }
    
    /// <summary>
    /// Returns the terms of use as one string element.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", IncludeInSchema=true)]
    public class getTermsOfUseToConfirmResponse {
        
        private string termsOfUseField;
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string termsOfUse {
            get {
                return this.termsOfUseField;
            }
            set {
                this.termsOfUseField = value;
            }
        }
    }

    /// <summary>
    /// Message contract whose body root is the getTermsOfUseToConfirm element.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getTermsOfUseToConfirmRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", Order=0)]
        public getTermsOfUseToConfirm getTermsOfUseToConfirm;
        
        public getTermsOfUseToConfirmRequest() {
        }
        
        public getTermsOfUseToConfirmRequest(getTermsOfUseToConfirm getTermsOfUseToConfirm) {
            this.getTermsOfUseToConfirm = getTermsOfUseToConfirm;
        }
    }

    /// <summary>
    /// Response message whose body root is the getTermsOfUseToConfirmResponse element.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getTermsOfUseToConfirmResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", Order=0)]
        public getTermsOfUseToConfirmResponse getTermsOfUseToConfirmResponse;
        
        public getTermsOfUseToConfirmResponse1() {
        }
        
        public getTermsOfUseToConfirmResponse1(getTermsOfUseToConfirmResponse getTermsOfUseToConfirmResponse) {
            this.getTermsOfUseToConfirmResponse = getTermsOfUseToConfirmResponse;
        }
    }
    
    /// <summary>
    /// Request body that sends only the sessionId; it carries no text or version of the terms.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", IncludeInSchema=true)]
    public class confirmTermsOfUse {
        
        private string sessionIdField;
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
    }
    
    /// <summary>
    /// Has no members, so it serializes as an empty element; the reply returns no data.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", IncludeInSchema=true)]
    public class confirmTermsOfUseResponse {
    }

    /// <summary>
    /// Message contract whose body root is the confirmTermsOfUse element.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class confirmTermsOfUseRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", Order=0)]
        public confirmTermsOfUse confirmTermsOfUse;
        
        public confirmTermsOfUseRequest() {
        }
        
        public confirmTermsOfUseRequest(confirmTermsOfUse confirmTermsOfUse) {
            this.confirmTermsOfUse = confirmTermsOfUse;
        }
    }

    /// <summary>
    /// Response message whose body is the empty confirmTermsOfUseResponse element.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class confirmTermsOfUseResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", Order=0)]
        public confirmTermsOfUseResponse confirmTermsOfUseResponse;
        
        public confirmTermsOfUseResponse1() {
        }
        
        public confirmTermsOfUseResponse1(confirmTermsOfUseResponse confirmTermsOfUseResponse) {
            this.confirmTermsOfUseResponse = confirmTermsOfUseResponse;
        }
    }

    /// <summary>
    /// Empty like confirmTermsOfUseResponse; a logout reply carries no fields.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", IncludeInSchema=true)]
    public class logoutResponse {
    }
    
    /// <summary>
    /// Request body that ends a session; it sends only the sessionId.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", IncludeInSchema=true)]
    public class logout {
        
        private string sessionIdField;
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
    }

    /// <summary>
    /// Message contract whose body root is the logout element.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class logoutRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", Order=0)]
        public logout logout;
        
        public logoutRequest() {
        }
        
        public logoutRequest(logout logout) {
            this.logout = logout;
        }
    }

    /// <summary>
    /// Response message whose body is the empty logoutResponse element.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class logoutResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", Order=0)]
        public logoutResponse logoutResponse;
        
        public logoutResponse1() {
        }
        
        public logoutResponse1(logoutResponse logoutResponse) {
            this.logoutResponse = logoutResponse;
        }
    }
}
#pragma warning restore 1591
