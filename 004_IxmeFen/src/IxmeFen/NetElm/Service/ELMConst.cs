/*
 * Shared prefixes, namespace URIs, test settings and property key names for building and reading
 * the secured SOAP messages of the service classes.
 */
namespace IxmeFen.NetElm.Service {
#region Values, Defaults

    public static class ELMConst {
        /// <summary>
        /// Prefixes for the SOAP envelope and encoding, XML Encryption, XML Signature and the
        /// WS-Security utility and extension namespaces below; SoapMessage builds its Envelope,
        /// Header and Body under PREFIX_SOAP with NS_SOAP.
        /// </summary>
        public const string PREFIX_SOAP = "soap";
        public const string PREFIX_SOAPENC = "soapenc";
        public const string PREFIX_SOAPENV = "soapenv";
        public const string PREFIX_XMLENC = "e";
        public const string PREFIX_DS = "ds";
        public const string PREFIX_WSU = "wsu";
        public const string PREFIX_WSSE = "wsse";

        public const string NS_SOAP = "http://schemas.xmlsoap.org/soap/envelope/";
        public const string NS_SOAPENC = "http://schemas.xmlsoap.org/soap/encoding/";
        /// <summary>
        /// Same URI as NS_SOAP, so elements written under the soap or soapenv prefix end up in one
        /// namespace.
        /// </summary>
        public const string NS_SOAPENV = "http://schemas.xmlsoap.org/soap/envelope/";

        public const string NS_XMLENC = "http://www.w3.org/2001/04/xmlenc#";
        public const string NS_DS = "http://www.w3.org/2000/09/xmldsig#";

        public const string NS_WSU = "http://docs.oasis-open.org/wss/2004/01/oasis"
                                   + "-200401-wss-wssecurity-utility-1.0.xsd";

        public const string NS_WSSE = "http://docs.oasis-open.org/wss/2004/01/oasis"
                                    + "-200401-wss-wssecurity-secext-1.0.xsd";

        public const string NS_X509_TOKEN_PROFILE10 = "http://docs.oasis-open.org/"
                    + "wss/2004/01/oasis-200401-wss-x509-token-profile-1.0";

        public const string NS_SOAP_MESSAGE_SECURITY = "http://docs.oasis-open.org/"
           + "wss/2004/01/oasis-200401-wss-soap-message-security-1.0";

        /// <summary>
        /// Sixteen accented capital letters: the umlauts Ä, Ë, Ö and Ü, followed by the acute,
        /// grave and circumflex forms of A, E, O and U.
        /// </summary>
        public const string UMLAUT_STRING = "ÄËÖÜÁÉÓÚÀÈÒÙÂÊÔÛ";
        /// <summary>
        /// When one of these file names is given to ELMCert.GetCert as resName, it is matched as a
        /// case-insensitive substring of the embedded resource names.
        /// </summary>
        public const string TEST_CLIENT_KEYPAIR_FILE = "test-client.p12";
        public const string TEST_CLIENT_KEYPAIR_FILE_PWD = "<certificate-password>";
        public const string TEST_SVC_CERTIFICATE_FILE = "refapps2.crt";
        public const string TEST_UID_KEYPAIR_FILE = "uid-999.999.999.p12";
        public const string TEST_UID_KEYPAIR_PWD = "<certificate-password>";
        public const decimal FIRST_OPERAND = 999000000000.00m;
        public const decimal SECOND_OPERAND = 10.50m;
        /// <summary>
        /// Utils50.CreateRequestContext puts this value into the MonitoringID of every request
        /// context it builds.
        /// </summary>
        public const string MONITORING_ID = "tester";
        public const string HR_RC_NAME = "Muster AG";

        public const string PROP_PASSWORD = "password";
        public const string PROP_CERTREQID = "certificateRequestID";

        public const string PROP_COMMONNAME = "CommonName";
        public const string PROP_COUNTRY = "Country";
        public const string PROP_UID = "UID";
        public const string PROP_ORGANIZATION = "Organization";
        public const string PROP_ORGANIZATIONUNIT = "OrganizationUnit";
        public const string PROP_LOCAL = "Local";
        public const string PROP_STATE = "State";
    }
#endregion
}
