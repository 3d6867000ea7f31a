/*
 * Pairs XML prefixes with the namespace URIs of the version 5.0 salary declaration schemas;
 * Utils50 registers all four pairs for serialization, and Transmitter50 adds the sdst pair to its
 * XPath namespace manager.
 */
namespace IxmeFen.NetElm.Service {
    /// <summary>
    /// Constants used in SalaryDeclaration. <see href="https://www.swissdec.ch/fileadmin/user_upload/Zusatzdokumente/Schema/Version_5.0/SalaryDeclarationService-5.0-20200220.xsd"/>.
    /// </summary>
    public class Constants50 {
        /// <summary>
        /// Each PREFIX_ constant goes with the NS_ constant that has the same suffix.
        /// </summary>
        public const string PREFIX_C = "c";
        public const string PREFIX_SD = "sd";
        public const string PREFIX_SDC = "sdc";
        public const string PREFIX_SDST = "sdst";
        public const string NS_C = "http://www.swissdec.ch/schema/common/20200220/Common";
        public const string NS_SD = "http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration";
        public const string NS_SDC = "http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer";
        public const string NS_SDST = "http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes";

        public Constants50() { }

    }
}
