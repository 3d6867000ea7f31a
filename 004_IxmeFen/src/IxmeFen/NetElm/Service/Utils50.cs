/*
 * Serialization helpers for the version 5.0 schema: a cached prefix set for writing requests,
 * factories for the request context and user agent carried in requests, and reading and printing
 * of salary declaration faults.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace IxmeFen.NetElm.Service {
#region Utils50

    /// <summary>
    /// Defines support methods for creation of request objects and 
    /// manipulation of responses.
    /// </summary>
    public class Utils50 : UtilsBase {
        /// <summary>
        /// Labels that NotificationsToString puts before each notification field; each label starts
        /// with a newline.
        /// </summary>
        private const string cMsgQL = "\nQualityLevel: ";
        private const string cMsgDC = "\nDescriptionCode: ";
        private const string cMsgDescr = "\nDescription: ";

    #region Implementation

        private XmlSerializerNamespaces? m_namespaces50;

    #endregion

    #region Properties

        public override XmlSerializerNamespaces Namespaces50 {
            get { return GetNamespaces50(); }
        }
    #endregion

    #region Methods

        /// <summary>
        /// Folds the notifications into one string starting from an empty seed, so an empty
        /// sequence gives an empty string. One notification with QualityLevel q, DescriptionCode 7
        /// and Description x adds a space, then QualityLevel: q, DescriptionCode: 7 and
        /// Description: x, each on a new line.
        /// </summary>
        private static string NotificationsToString(IEnumerable<NotificationType> notTypes) {
            return notTypes.Aggregate("",
                (cur, not) => cur + $" {cMsgQL}{not.QualityLevel}" +
                    $"{cMsgDC}{not.DescriptionCode}{cMsgDescr}{not.Description}");
        }

        /// <summary>
        /// Built on first use and cached in m_namespaces50, so every later call, including through
        /// Namespaces50, returns the same instance, and any change made to it carries over to later
        /// serializations.
        /// </summary>
        internal XmlSerializerNamespaces GetNamespaces50() {
            if (m_namespaces50 == null) {
                XmlSerializerNamespaces xmlns = new XmlSerializerNamespaces();
                xmlns.Add(Constants50.PREFIX_SDST, Constants50.NS_SDST);
                xmlns.Add(Constants50.PREFIX_SDC, Constants50.NS_SDC);
                xmlns.Add(Constants50.PREFIX_SD, Constants50.NS_SD);
                xmlns.Add(Constants50.PREFIX_C, Constants50.NS_C);
                m_namespaces50 = xmlns;
            }
            return m_namespaces50;
        }

        /// <summary>
        /// Each call builds a new context stamped with the local time from DateTime.Now and an ID
        /// from GetRandomRequestID; the language is fixed to de and the monitoring ID to
        /// ELMConst.MONITORING_ID.
        /// </summary>
        public static RequestContextType CreateRequestContext(string companyName) {
            CompanyNameType company = new CompanyNameType {
                HRRCName = companyName
            };
            RequestContextType requestContext = new RequestContextType() {
                CompanyName = company,
                UserAgent = CreateUserAgent(),
                RequestID = GetRandomRequestID(),
                TransmissionDate = DateTime.Now,
                LanguageCode = LanguageCodeType.de,
                MonitoringID = ELMConst.MONITORING_ID,
            };
            return requestContext;
        }

        /// <summary>
        /// Returns fixed literal values, with StandardVersion 5 matching the 5.0 schema namespaces
        /// this class registers.
        /// </summary>
        public static UserAgentType CreateUserAgent() {
            return new UserAgentType {
                Certificate = "9999.99",
                Name = "Transmitter Sample .NET",
                Producer = "DordeDor",
                StandardVersion = 5,
                Version = "2020.05"
            };
        }

        public SalaryDeclarationFaultType GetSalaryDeclarationFault(string xml) {
            XmlDocument xmlDoc = new XmlDocument();
            // LoadXml throws an XmlException if the fault text is not well-formed XML.
            xmlDoc.LoadXml(xml);

            return new SalaryDeclarationFaultType() {
                FaultContext = GetType<FaultContextType>(xmlDoc),
                FaultState = GetType<FaultStateType>(xmlDoc),
            };
        }

        /// <summary>
        /// FaultState.Code is read before any null check, so sdFault and its FaultState must be
        /// non-null; Error, Warning and Info are each printed only when present.
        /// </summary>
        public static void ShowSalaryDeclarationFault(SalaryDeclarationFaultType sdFault) {
            Console.WriteLine("SalaryDeclarationFault: Code: " +
                             sdFault.FaultState.Code.ToString());
            if (sdFault.FaultState.Error != null) {
                Console.WriteLine("Error: " +
                    NotificationsToString(sdFault.FaultState.Error));
            }
            if (sdFault.FaultState.Warning != null) {
                Console.WriteLine("Warning: " +
                    NotificationsToString(sdFault.FaultState.Warning));
            }
            if (sdFault.FaultState.Info != null) {
                Console.WriteLine("Info: " +
                    NotificationsToString(sdFault.FaultState.Info));
            }
        }
    #endregion
    }
#endregion
}
