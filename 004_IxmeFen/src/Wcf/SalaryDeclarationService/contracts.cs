namespace Wcf.SalaryDeclarationService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ParticularsBase2Type))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ParticularsType))]
    public partial class ParticularsBaseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private SocialInsuranceIdentificationType socialInsuranceIdentificationField;
        
        private string employeeNumberField;
        
        private string lastnameField;
        
        private string firstnameField;
        
        private SexType sexField;
        
        private System.DateTime dateOfBirthField;
        
        private string nationalityField;
        
        private CivilStatusAndDateType civilStatusField;
        
        [System.Xml.Serialization.XmlElementAttribute("Social-InsuranceIdentification", Order=0)]
        public SocialInsuranceIdentificationType SocialInsuranceIdentification {
            get {
                return this.socialInsuranceIdentificationField;
            }
            set {
                this.socialInsuranceIdentificationField = value;
                this.RaisePropertyChanged("SocialInsuranceIdentification");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string EmployeeNumber {
            get {
                return this.employeeNumberField;
            }
            set {
                this.employeeNumberField = value;
                this.RaisePropertyChanged("EmployeeNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Lastname {
            get {
                return this.lastnameField;
            }
            set {
                this.lastnameField = value;
                this.RaisePropertyChanged("Lastname");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Firstname {
            get {
                return this.firstnameField;
            }
            set {
                this.firstnameField = value;
                this.RaisePropertyChanged("Firstname");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public SexType Sex {
            get {
                return this.sexField;
            }
            set {
                this.sexField = value;
                this.RaisePropertyChanged("Sex");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=5)]
        public System.DateTime DateOfBirth {
            get {
                return this.dateOfBirthField;
            }
            set {
                this.dateOfBirthField = value;
                this.RaisePropertyChanged("DateOfBirth");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string Nationality {
            get {
                return this.nationalityField;
            }
            set {
                this.nationalityField = value;
                this.RaisePropertyChanged("Nationality");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public CivilStatusAndDateType CivilStatus {
            get {
                return this.civilStatusField;
            }
            set {
                this.civilStatusField = value;
                this.RaisePropertyChanged("CivilStatus");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ParticularsType))]
    public partial class ParticularsBase2Type : ParticularsBaseType {
        
        private AddressType addressField;
        
        private string emailAddressField;
        
        private string phoneNumberField;
        
        private string mobilePhoneNumberField;
        
        private CantonAndEXType residenceCantonField;
        
        private int municipalityIDField;
        
        private bool municipalityIDFieldSpecified;
        
        private ResidenceCategoryType residenceCategoryField;
        
        private bool residenceCategoryFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public AddressType Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
                this.RaisePropertyChanged("Address");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string EmailAddress {
            get {
                return this.emailAddressField;
            }
            set {
                this.emailAddressField = value;
                this.RaisePropertyChanged("EmailAddress");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string PhoneNumber {
            get {
                return this.phoneNumberField;
            }
            set {
                this.phoneNumberField = value;
                this.RaisePropertyChanged("PhoneNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string MobilePhoneNumber {
            get {
                return this.mobilePhoneNumberField;
            }
            set {
                this.mobilePhoneNumberField = value;
                this.RaisePropertyChanged("MobilePhoneNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public CantonAndEXType ResidenceCanton {
            get {
                return this.residenceCantonField;
            }
            set {
                this.residenceCantonField = value;
                this.RaisePropertyChanged("ResidenceCanton");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int MunicipalityID {
            get {
                return this.municipalityIDField;
            }
            set {
                this.municipalityIDField = value;
                this.RaisePropertyChanged("MunicipalityID");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MunicipalityIDSpecified {
            get {
                return this.municipalityIDFieldSpecified;
            }
            set {
                this.municipalityIDFieldSpecified = value;
                this.RaisePropertyChanged("MunicipalityIDSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public ResidenceCategoryType ResidenceCategory {
            get {
                return this.residenceCategoryField;
            }
            set {
                this.residenceCategoryField = value;
                this.RaisePropertyChanged("ResidenceCategory");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ResidenceCategorySpecified {
            get {
                return this.residenceCategoryFieldSpecified;
            }
            set {
                this.residenceCategoryFieldSpecified = value;
                this.RaisePropertyChanged("ResidenceCategorySpecified");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
    public partial class ParticularsType : ParticularsBase2Type {
        
        private LanguageCodeType languageCodeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public LanguageCodeType LanguageCode {
            get {
                return this.languageCodeField;
            }
            set {
                this.languageCodeField = value;
                this.RaisePropertyChanged("LanguageCode");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
    public partial class PersonType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ParticularsType particularsField;
        
        private WorkType workField;
        
        private AHVAVSSalaryType[] aHVAVSSalariesField;
        
        private FAKCAFSalaryType[] fAKCAFSalariesField;
        
        private UVGLAASalaryType[] uVGLAASalariesField;
        
        private UVGZLAACSalaryType[] uVGZLAACSalariesField;
        
        private KTGAMCSalaryType[] kTGAMCSalariesField;
        
        private BVGLPPSalariesType bVGLPPSalariesField;
        
        private TaxSalariesType taxSalariesField;
        
        private TaxAtSourceSalaryType[] taxAtSourceSalariesField;
        
        private TaxCrossborderSalaryType[] taxCrossborderSalariesField;
        
        private StatisticSalaryType[] statisticSalariesField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ParticularsType Particulars {
            get {
                return this.particularsField;
            }
            set {
                this.particularsField = value;
                this.RaisePropertyChanged("Particulars");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public WorkType Work {
            get {
                return this.workField;
            }
            set {
                this.workField = value;
                this.RaisePropertyChanged("Work");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("AHV-AVS-Salaries", Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("AHV-AVS-Salary", IsNullable=false)]
        public AHVAVSSalaryType[] AHVAVSSalaries {
            get {
                return this.aHVAVSSalariesField;
            }
            set {
                this.aHVAVSSalariesField = value;
                this.RaisePropertyChanged("AHVAVSSalaries");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("FAK-CAF-Salaries", Order=3)]
        [System.Xml.Serialization.XmlArrayItemAttribute("FAK-CAF-Salary", IsNullable=false)]
        public FAKCAFSalaryType[] FAKCAFSalaries {
            get {
                return this.fAKCAFSalariesField;
            }
            set {
                this.fAKCAFSalariesField = value;
                this.RaisePropertyChanged("FAKCAFSalaries");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("UVG-LAA-Salaries", Order=4)]
        [System.Xml.Serialization.XmlArrayItemAttribute("UVG-LAA-Salary", IsNullable=false)]
        public UVGLAASalaryType[] UVGLAASalaries {
            get {
                return this.uVGLAASalariesField;
            }
            set {
                this.uVGLAASalariesField = value;
                this.RaisePropertyChanged("UVGLAASalaries");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("UVGZ-LAAC-Salaries", Order=5)]
        [System.Xml.Serialization.XmlArrayItemAttribute("UVGZ-LAAC-Salary", IsNullable=false)]
        public UVGZLAACSalaryType[] UVGZLAACSalaries {
            get {
                return this.uVGZLAACSalariesField;
            }
            set {
                this.uVGZLAACSalariesField = value;
                this.RaisePropertyChanged("UVGZLAACSalaries");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("KTG-AMC-Salaries", Order=6)]
        [System.Xml.Serialization.XmlArrayItemAttribute("KTG-AMC-Salary", IsNullable=false)]
        public KTGAMCSalaryType[] KTGAMCSalaries {
            get {
                return this.kTGAMCSalariesField;
            }
            set {
                this.kTGAMCSalariesField = value;
                this.RaisePropertyChanged("KTGAMCSalaries");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("BVG-LPP-Salaries", Order=7)]
        public BVGLPPSalariesType BVGLPPSalaries {
            get {
                return this.bVGLPPSalariesField;
            }
            set {
                this.bVGLPPSalariesField = value;
                this.RaisePropertyChanged("BVGLPPSalaries");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public TaxSalariesType TaxSalaries {
            get {
                return this.taxSalariesField;
            }
            set {
                this.taxSalariesField = value;
                this.RaisePropertyChanged("TaxSalaries");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=9)]
        [System.Xml.Serialization.XmlArrayItemAttribute("TaxAtSourceSalary", IsNullable=false)]
        public TaxAtSourceSalaryType[] TaxAtSourceSalaries {
            get {
                return this.taxAtSourceSalariesField;
            }
            set {
                this.taxAtSourceSalariesField = value;
                this.RaisePropertyChanged("TaxAtSourceSalaries");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=10)]
        [System.Xml.Serialization.XmlArrayItemAttribute("TaxCrossborderSalary", IsNullable=false)]
        public TaxCrossborderSalaryType[] TaxCrossborderSalaries {
            get {
                return this.taxCrossborderSalariesField;
            }
            set {
                this.taxCrossborderSalariesField = value;
                this.RaisePropertyChanged("TaxCrossborderSalaries");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=11)]
        [System.Xml.Serialization.XmlArrayItemAttribute("StatisticSalary", IsNullable=false)]
        public StatisticSalaryType[] StatisticSalaries {
            get {
                return this.statisticSalariesField;
            }
            set {
                this.statisticSalariesField = value;
                this.RaisePropertyChanged("StatisticSalaries");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
    public partial class CompanyType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private CompanyDescriptionType companyDescriptionField;
        
        private PersonType[] staffField;
        
        private CustomerIdentificationType institutionsField;
        
        private SalaryTotalsType salaryTotalsField;
        
        private SalaryCountersType salaryCountersField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public CompanyDescriptionType CompanyDescription {
            get {
                return this.companyDescriptionField;
            }
            set {
                this.companyDescriptionField = value;
                this.RaisePropertyChanged("CompanyDescription");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Person", IsNullable=false)]
        public PersonType[] Staff {
            get {
                return this.staffField;
            }
            set {
                this.staffField = value;
                this.RaisePropertyChanged("Staff");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public CustomerIdentificationType Institutions {
            get {
                return this.institutionsField;
            }
            set {
                this.institutionsField = value;
                this.RaisePropertyChanged("Institutions");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public SalaryTotalsType SalaryTotals {
            get {
                return this.salaryTotalsField;
            }
            set {
                this.salaryTotalsField = value;
                this.RaisePropertyChanged("SalaryTotals");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public SalaryCountersType SalaryCounters {
            get {
                return this.salaryCountersField;
            }
            set {
                this.salaryCountersField = value;
                this.RaisePropertyChanged("SalaryCounters");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
    [System.Xml.Serialization.XmlRootAttribute("SalaryDeclaration", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", IsNullable=false)]
    public partial class SalaryDeclarationType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private CompanyType companyField;
        
        private GeneralSalaryDeclarationDescriptionType generalSalaryDeclarationDescriptionField;
        
        private decimal schemaVersionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public CompanyType Company {
            get {
                return this.companyField;
            }
            set {
                this.companyField = value;
                this.RaisePropertyChanged("Company");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public GeneralSalaryDeclarationDescriptionType GeneralSalaryDeclarationDescription {
            get {
                return this.generalSalaryDeclarationDescriptionField;
            }
            set {
                this.generalSalaryDeclarationDescriptionField = value;
                this.RaisePropertyChanged("GeneralSalaryDeclarationDescription");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal schemaVersion {
            get {
                return this.schemaVersionField;
            }
            set {
                this.schemaVersionField = value;
                this.RaisePropertyChanged("schemaVersion");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
    [System.Xml.Serialization.XmlRootAttribute("Substitution", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", IsNullable=false)]
    public partial class SubstitutionType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string predecessorDeclarationIDWithAcceptedStateField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PredecessorDeclarationIDWithAcceptedState {
            get {
                return this.predecessorDeclarationIDWithAcceptedStateField;
            }
            set {
                this.predecessorDeclarationIDWithAcceptedStateField = value;
                this.RaisePropertyChanged("PredecessorDeclarationIDWithAcceptedState");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
    public partial class AddresseeType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ControlsMultiType[] aHVAVSField;
        
        private ControlsMultiType[] fAKCAFField;
        
        private ControlsMultiType[] uVGLAAField;
        
        private ControlsMultiType[] uVGZLAACField;
        
        private ControlsMultiType[] kTGAMCField;
        
        private ControlsMultiType[] bVGLPPField;
        
        private ControlsType taxField;
        
        private ControlsMultiType[] taxAtSourceField;
        
        private ControlsMultiType[] taxCrossborderField;
        
        private ControlsMultiType statisticField;
        
        [System.Xml.Serialization.XmlElementAttribute("AHV-AVS", Order=0)]
        public ControlsMultiType[] AHVAVS {
            get {
                return this.aHVAVSField;
            }
            set {
                this.aHVAVSField = value;
                this.RaisePropertyChanged("AHVAVS");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("FAK-CAF", Order=1)]
        public ControlsMultiType[] FAKCAF {
            get {
                return this.fAKCAFField;
            }
            set {
                this.fAKCAFField = value;
                this.RaisePropertyChanged("FAKCAF");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("UVG-LAA", Order=2)]
        public ControlsMultiType[] UVGLAA {
            get {
                return this.uVGLAAField;
            }
            set {
                this.uVGLAAField = value;
                this.RaisePropertyChanged("UVGLAA");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("UVGZ-LAAC", Order=3)]
        public ControlsMultiType[] UVGZLAAC {
            get {
                return this.uVGZLAACField;
            }
            set {
                this.uVGZLAACField = value;
                this.RaisePropertyChanged("UVGZLAAC");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("KTG-AMC", Order=4)]
        public ControlsMultiType[] KTGAMC {
            get {
                return this.kTGAMCField;
            }
            set {
                this.kTGAMCField = value;
                this.RaisePropertyChanged("KTGAMC");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("BVG-LPP", Order=5)]
        public ControlsMultiType[] BVGLPP {
            get {
                return this.bVGLPPField;
            }
            set {
                this.bVGLPPField = value;
                this.RaisePropertyChanged("BVGLPP");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public ControlsType Tax {
            get {
                return this.taxField;
            }
            set {
                this.taxField = value;
                this.RaisePropertyChanged("Tax");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TaxAtSource", Order=7)]
        public ControlsMultiType[] TaxAtSource {
            get {
                return this.taxAtSourceField;
            }
            set {
                this.taxAtSourceField = value;
                this.RaisePropertyChanged("TaxAtSource");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TaxCrossborder", Order=8)]
        public ControlsMultiType[] TaxCrossborder {
            get {
                return this.taxCrossborderField;
            }
            set {
                this.taxCrossborderField = value;
                this.RaisePropertyChanged("TaxCrossborder");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public ControlsMultiType Statistic {
            get {
                return this.statisticField;
            }
            set {
                this.statisticField = value;
                this.RaisePropertyChanged("Statistic");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
    [System.Xml.Serialization.XmlRootAttribute("Job", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", IsNullable=false)]
    public partial class JobType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private AddresseeType addresseesField;
        
        private UserNotificationType endUserNotificationField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public AddresseeType Addressees {
            get {
                return this.addresseesField;
            }
            set {
                this.addresseesField = value;
                this.RaisePropertyChanged("Addressees");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public UserNotificationType EndUserNotification {
            get {
                return this.endUserNotificationField;
            }
            set {
                this.endUserNotificationField = value;
                this.RaisePropertyChanged("EndUserNotification");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeclareSalary", WrapperNamespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes", IsWrapped=true)]
    [System.Xml.Serialization.XmlRootAttribute("DeclareSalary", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes")]
    public partial class DeclareSalaryRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
        public RequestContextType RequestContext;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
        public JobType Job;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
        public SubstitutionType Substitution;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
        public SalaryDeclarationType SalaryDeclaration;
        
        public DeclareSalaryRequest() {
        }
        
        public DeclareSalaryRequest(RequestContextType RequestContext, JobType Job, SubstitutionType Substitution, SalaryDeclarationType SalaryDeclaration) {
            this.RequestContext = RequestContext;
            this.Job = Job;
            this.Substitution = Substitution;
            this.SalaryDeclaration = SalaryDeclaration;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeclareSalaryResponse", WrapperNamespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes", IsWrapped=true)]
    [System.Xml.Serialization.XmlRootAttribute("DeclareSalaryResponse", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes", IsNullable=false)]
    public partial class DeclareSalaryResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
        public ResponseContextType ResponseContext;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
        public string JobKey;
        
        public DeclareSalaryResponse() {
        }
        
        public DeclareSalaryResponse(ResponseContextType ResponseContext, string JobKey) {
            this.ResponseContext = ResponseContext;
            this.JobKey = JobKey;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetStatusFromDeclareSalary", WrapperNamespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes", IsWrapped=true)]
    [System.Xml.Serialization.XmlRootAttribute("GetStatusFromDeclareSalary", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes")]
    public partial class GetStatusFromDeclareSalaryRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
        public RequestContextType RequestContext;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
        public string JobKey;
        
        public GetStatusFromDeclareSalaryRequest() {
        }
        
        public GetStatusFromDeclareSalaryRequest(RequestContextType RequestContext, string JobKey) {
            this.RequestContext = RequestContext;
            this.JobKey = JobKey;
        }
    }
}
