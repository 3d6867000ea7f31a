/*
 * Defines the XML data types and SOAP message contracts that a WCF client uses to call a service's
 * ping and change-password operations and to build a submitStE payload. The plain classes are
 * shaped by XmlSerializer attributes, all in one shared XML namespace. Each message contract class
 * places exactly one of those data objects directly in the SOAP body, so the body element and its
 * namespace come from the contract's body member. Some classes differ from their data type only by
 * a trailing "1".
 */
namespace IxmeFen.NetZhs30 {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Has no members, so it serializes as an empty element; a reply only confirms that the
    /// operation completed.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1")]
    public class changePasswordResponse {
    }
    
    /// <summary>
    /// Also empty: the ping call sends only the element itself, with no arguments.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1")]
    public class ping {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1")]
    public class pingResponse {
        
        private long returnField;
        
        /// <summary>
        /// The @ prefix allows the C# keyword as a property name, so the XML element is named
        /// return; Unqualified writes that child element without a namespace.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public long @return {
            get {
                return this.returnField;
            }
            set {
                this.returnField = value;
            }
        }
    }
    
    /// <summary>
    /// The Order values 0 to 6 fix the element sequence on the wire; once Order is used,
    /// XmlSerializer requires it on every serialized member, so a new property needs the next
    /// number.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1")]
    public class submitStE {
        
        private string sessionIdField;
        
        /// <summary>
        /// As a non-nullable int with no Specified companion, year is always written, even when it
        /// is 0.
        /// </summary>
        private int yearField;
        
        private string svnField;
        
        private string accessCodeField;
        
        private byte[] declarationDataField;
        
        private declarationAnnex[] declarationAnnexesField;
        
        private string sourceSoftwareField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public int year {
            get {
                return this.yearField;
            }
            set {
                this.yearField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string svn {
            get {
                return this.svnField;
            }
            set {
                this.svnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string accessCode {
            get {
                return this.accessCodeField;
            }
            set {
                this.accessCodeField = value;
            }
        }
        
        /// <summary>
        /// The byte array is written as base64 text, for example bytes 1, 2, 3 become AQID; a null
        /// array leaves the element out.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public byte[] declarationData {
            get {
                return this.declarationDataField;
            }
            set {
                this.declarationDataField = value;
            }
        }
        
        /// <summary>
        /// Items are nested inside a declarationAnnexes wrapper element; IsNullable=false makes
        /// null entries drop out instead of being written as nil elements.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public declarationAnnex[] declarationAnnexes {
            get {
                return this.declarationAnnexesField;
            }
            set {
                this.declarationAnnexesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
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
    /// With IsWrapped=false, no operation wrapper element is added, so the changePassword element
    /// sits directly in the SOAP body.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class changePasswordRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", Order=0)]
        public IxmeFen.NetZhs30.changePassword changePassword;
        
        /// <summary>
        /// WCF needs a parameterless constructor to create the message before filling its field.
        /// </summary>
        public changePasswordRequest() {
        }
        
        public changePasswordRequest(IxmeFen.NetZhs30.changePassword changePassword) {
            this.changePassword = changePassword;
        }
    }

    /// <summary>
    /// The trailing 1 separates this message wrapper from the changePasswordResponse data type it
    /// carries.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class changePasswordResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", Order=0)]
        public IxmeFen.NetZhs30.changePasswordResponse changePasswordResponse;
        
        public changePasswordResponse1() {
        }
        
        public changePasswordResponse1(IxmeFen.NetZhs30.changePasswordResponse changePasswordResponse) {
            this.changePasswordResponse = changePasswordResponse;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class pingRequest {
        
        /// <summary>
        /// This namespace on the body member sets the namespace of the ping element in the request
        /// body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", Order=0)]
        public IxmeFen.NetZhs30.ping ping;
        
        public pingRequest() {
        }
        
        public pingRequest(IxmeFen.NetZhs30.ping ping) {
            this.ping = ping;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class pingResponse1 {
        
        /// <summary>
        /// The reply body holds the pingResponse element, whose return value the caller reads.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.zh.ch/xmlns/thws/3/1", Order=0)]
        public IxmeFen.NetZhs30.pingResponse pingResponse;
        
        public pingResponse1() {
        }
        
        public pingResponse1(IxmeFen.NetZhs30.pingResponse pingResponse) {
            this.pingResponse = pingResponse;
        }
    }
}
