namespace Swissdec.Schema.SalaryDeclaration3_0_4 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TableAIncomeLineType : DC.API.Logic.Generated.FormularRowBaseType {
        
        private System.DateTime acquisitionDateField;
        
        private System.DateTime expiryDateBlockingPeriodField;
        
        private bool expiryDateBlockingPeriodFieldSpecified;
        
        private decimal reductionIncomePercentageField;
        
        private bool reductionIncomePercentageFieldSpecified;
        
        private string numberOfOwnershipsAcquiredField;
        
        private decimal itemField;
        
        private ItemChoiceType3 itemElementNameField;
        
        private string formulaField;
        
        private decimal durationObligationToReturnField;
        
        private bool durationObligationToReturnFieldSpecified;
        
        private decimal acquisitionPricePerParticipationField;
        
        private decimal monetaryValuesServicesPerShareField;
        
        private bool monetaryValuesServicesPerShareFieldSpecified;
        
        private decimal monetaryValuesServicesTotalField;
        
        private decimal currencyRateField;
        
        private decimal incomeDeclaredInSalaryCertificateField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=0)]
        public System.DateTime AcquisitionDate {
            get {
                return this.acquisitionDateField;
            }
            set {
                this.acquisitionDateField = value;
                this.RaisePropertyChanged("AcquisitionDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=1)]
        public System.DateTime ExpiryDateBlockingPeriod {
            get {
                return this.expiryDateBlockingPeriodField;
            }
            set {
                this.expiryDateBlockingPeriodField = value;
                this.RaisePropertyChanged("ExpiryDateBlockingPeriod");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExpiryDateBlockingPeriodSpecified {
            get {
                return this.expiryDateBlockingPeriodFieldSpecified;
            }
            set {
                this.expiryDateBlockingPeriodFieldSpecified = value;
                this.RaisePropertyChanged("ExpiryDateBlockingPeriodSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal ReductionIncomePercentage {
            get {
                return this.reductionIncomePercentageField;
            }
            set {
                this.reductionIncomePercentageField = value;
                this.RaisePropertyChanged("ReductionIncomePercentage");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReductionIncomePercentageSpecified {
            get {
                return this.reductionIncomePercentageFieldSpecified;
            }
            set {
                this.reductionIncomePercentageFieldSpecified = value;
                this.RaisePropertyChanged("ReductionIncomePercentageSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=3)]
        public string NumberOfOwnershipsAcquired {
            get {
                return this.numberOfOwnershipsAcquiredField;
            }
            set {
                this.numberOfOwnershipsAcquiredField = value;
                this.RaisePropertyChanged("NumberOfOwnershipsAcquired");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("MarketValueAtAcquisitionDate", typeof(decimal), Order=4)]
        [System.Xml.Serialization.XmlElementAttribute("MarketValueFormula", typeof(decimal), Order=4)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public decimal Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
                this.RaisePropertyChanged("Item");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType3 ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
                this.RaisePropertyChanged("ItemElementName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string Formula {
            get {
                return this.formulaField;
            }
            set {
                this.formulaField = value;
                this.RaisePropertyChanged("Formula");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public decimal DurationObligationToReturn {
            get {
                return this.durationObligationToReturnField;
            }
            set {
                this.durationObligationToReturnField = value;
                this.RaisePropertyChanged("DurationObligationToReturn");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DurationObligationToReturnSpecified {
            get {
                return this.durationObligationToReturnFieldSpecified;
            }
            set {
                this.durationObligationToReturnFieldSpecified = value;
                this.RaisePropertyChanged("DurationObligationToReturnSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public decimal AcquisitionPricePerParticipation {
            get {
                return this.acquisitionPricePerParticipationField;
            }
            set {
                this.acquisitionPricePerParticipationField = value;
                this.RaisePropertyChanged("AcquisitionPricePerParticipation");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public decimal MonetaryValuesServicesPerShare {
            get {
                return this.monetaryValuesServicesPerShareField;
            }
            set {
                this.monetaryValuesServicesPerShareField = value;
                this.RaisePropertyChanged("MonetaryValuesServicesPerShare");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MonetaryValuesServicesPerShareSpecified {
            get {
                return this.monetaryValuesServicesPerShareFieldSpecified;
            }
            set {
                this.monetaryValuesServicesPerShareFieldSpecified = value;
                this.RaisePropertyChanged("MonetaryValuesServicesPerShareSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public decimal MonetaryValuesServicesTotal {
            get {
                return this.monetaryValuesServicesTotalField;
            }
            set {
                this.monetaryValuesServicesTotalField = value;
                this.RaisePropertyChanged("MonetaryValuesServicesTotal");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public decimal CurrencyRate {
            get {
                return this.currencyRateField;
            }
            set {
                this.currencyRateField = value;
                this.RaisePropertyChanged("CurrencyRate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public decimal IncomeDeclaredInSalaryCertificate {
            get {
                return this.incomeDeclaredInSalaryCertificateField;
            }
            set {
                this.incomeDeclaredInSalaryCertificateField = value;
                this.RaisePropertyChanged("IncomeDeclaredInSalaryCertificate");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TableCIncomeType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private TableCIncomeLineType[] lineField;
        
        private decimal grandTotalIncomeAtRealizationField;
        
        private decimal totalPartIncomeCHField;
        
        private decimal totalPartIncomeAbroadField;
        
        [System.Xml.Serialization.XmlElementAttribute("Line", Order=0)]
        public TableCIncomeLineType[] Line {
            get {
                return this.lineField;
            }
            set {
                this.lineField = value;
                this.RaisePropertyChanged("Line");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal GrandTotalIncomeAtRealization {
            get {
                return this.grandTotalIncomeAtRealizationField;
            }
            set {
                this.grandTotalIncomeAtRealizationField = value;
                this.RaisePropertyChanged("GrandTotalIncomeAtRealization");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal TotalPartIncomeCH {
            get {
                return this.totalPartIncomeCHField;
            }
            set {
                this.totalPartIncomeCHField = value;
                this.RaisePropertyChanged("TotalPartIncomeCH");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal TotalPartIncomeAbroad {
            get {
                return this.totalPartIncomeAbroadField;
            }
            set {
                this.totalPartIncomeAbroadField = value;
                this.RaisePropertyChanged("TotalPartIncomeAbroad");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FormularCType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private HeaderFormCType headerField;
        
        private TableCIncomeType tableCIncomeField;
        
        private TableCOwnershipRightPortfolioType tableCOwnershipRightPortfolioField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public HeaderFormCType Header {
            get {
                return this.headerField;
            }
            set {
                this.headerField = value;
                this.RaisePropertyChanged("Header");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public TableCIncomeType TableCIncome {
            get {
                return this.tableCIncomeField;
            }
            set {
                this.tableCIncomeField = value;
                this.RaisePropertyChanged("TableCIncome");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public TableCOwnershipRightPortfolioType TableCOwnershipRightPortfolio {
            get {
                return this.tableCOwnershipRightPortfolioField;
            }
            set {
                this.tableCOwnershipRightPortfolioField = value;
                this.RaisePropertyChanged("TableCOwnershipRightPortfolio");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HeaderFormCType : HeaderCommonType {
        
        private System.DateTime moveToCHField;
        
        private bool moveToCHFieldSpecified;
        
        private System.DateTime entryConcernField;
        
        private System.DateTime entryEmployerCHField;
        
        private System.DateTime withdrawalEmployerCHField;
        
        private bool withdrawalEmployerCHFieldSpecified;
        
        private System.DateTime withdrawalConcernField;

        private bool withdrawalConcernFieldSpecified;

        private System.DateTime moveFromCHField;
        
        private bool moveFromCHFieldSpecified;
        
        private string countryOfDestinationResidenceOrWorkplaceField;
        
        private Location2Type residenceAtRealisationField;

        private bool residenceAtRealisationFieldSpecified;

        private Location3Type workplaceAtRealisationField;
        
        private bool workplaceAtRealisationFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=0)]
        public System.DateTime MoveToCH {
            get {
                return this.moveToCHField;
            }
            set {
                this.moveToCHField = value;
                this.RaisePropertyChanged("MoveToCH");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MoveToCHSpecified {
            get {
                return this.moveToCHFieldSpecified;
            }
            set {
                this.moveToCHFieldSpecified = value;
                this.RaisePropertyChanged("MoveToCHSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=1)]
        public System.DateTime EntryConcern {
            get {
                return this.entryConcernField;
            }
            set {
                this.entryConcernField = value;
                this.RaisePropertyChanged("EntryConcern");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=2)]
        public System.DateTime EntryEmployerCH {
            get {
                return this.entryEmployerCHField;
            }
            set {
                this.entryEmployerCHField = value;
                this.RaisePropertyChanged("EntryEmployerCH");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=3)]
        public System.DateTime WithdrawalEmployerCH  {
            get {
                return this.withdrawalEmployerCHField;
            }
            set {
                this.withdrawalEmployerCHField = value;
                this.RaisePropertyChanged("WithdrawalEmployerCH");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WithdrawalEmployerCHSpecified {
            get {
                return this.withdrawalEmployerCHFieldSpecified;
            }
            set {
                this.withdrawalEmployerCHFieldSpecified = value;
                this.RaisePropertyChanged("WithdrawalEmployerCHSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=4)]
        public System.DateTime WithdrawalConcern {
            get {
                return this.withdrawalConcernField;
            }
            set {
                this.withdrawalConcernField = value;
                this.RaisePropertyChanged("WithdrawalConcern");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WithdrawalConcernSpecified {
            get {
                return this.withdrawalConcernFieldSpecified;
            }
            set {
                this.withdrawalConcernFieldSpecified = value;
                this.RaisePropertyChanged("WithdrawalConcernSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=5)]
        public System.DateTime MoveFromCH {
            get {
                return this.moveFromCHField;
            }
            set {
                this.moveFromCHField = value;
                this.RaisePropertyChanged("MoveFromCH");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MoveFromCHSpecified {
            get {
                return this.moveFromCHFieldSpecified;
            }
            set {
                this.moveFromCHFieldSpecified = value;
                this.RaisePropertyChanged("MoveFromCHSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string CountryOfDestinationResidenceOrWorkplace {
            get {
                return this.countryOfDestinationResidenceOrWorkplaceField;
            }
            set {
                this.countryOfDestinationResidenceOrWorkplaceField = value;
                this.RaisePropertyChanged("CountryOfDestinationResidenceOrWorkplace");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public Location2Type ResidenceAtRealisation {
            get {
                return this.residenceAtRealisationField;
            }
            set {
                this.residenceAtRealisationField = value;
                this.RaisePropertyChanged("ResidenceAtRealisation");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ResidenceAtRealisationSpecified {
            get {
                return this.residenceAtRealisationFieldSpecified;
            }
            set {
                this.residenceAtRealisationFieldSpecified = value;
                this.RaisePropertyChanged("ResidenceAtRealisationSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public Location3Type WorkplaceAtRealisation {
            get {
                return this.workplaceAtRealisationField;
            }
            set {
                this.workplaceAtRealisationField = value;
                this.RaisePropertyChanged("WorkplaceAtRealisation");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WorkplaceAtRealisationSpecified {
            get {
                return this.workplaceAtRealisationFieldSpecified;
            }
            set {
                this.workplaceAtRealisationFieldSpecified = value;
                this.RaisePropertyChanged("WorkplaceAtRealisationSpecified");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HeaderFormCType))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HeaderCommonType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string docIDField;
        
        private RectificateType rectificateField;
        
        private TypeOfOwnershipType typeOfOwnershipField;
        
        private System.DateTime dateOfAttestationField;
        
        private string companyNameField;
        
        private string contactNameField;
        
        private string contactPhoneField;
        
        private string contactEmailField;
        
        private string concernNameField;
        
        private string shareNameField;
        
        private string employerNameField;
        
        private string currencyField;
        
        private GrantType rulingField;
        
        private ParticularsORDType particularsField;
        
        private TimePeriodType periodField;
        
        private www.swissdec.ch.schema.common._20200220.Common1.NotificationType[] commentField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string DocID {
            get {
                return this.docIDField;
            }
            set {
                this.docIDField = value;
                this.RaisePropertyChanged("DocID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public RectificateType Rectificate {
            get {
                return this.rectificateField;
            }
            set {
                this.rectificateField = value;
                this.RaisePropertyChanged("Rectificate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public TypeOfOwnershipType TypeOfOwnership {
            get {
                return this.typeOfOwnershipField;
            }
            set {
                this.typeOfOwnershipField = value;
                this.RaisePropertyChanged("TypeOfOwnership");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=3)]
        public System.DateTime DateOfAttestation {
            get {
                return this.dateOfAttestationField;
            }
            set {
                this.dateOfAttestationField = value;
                this.RaisePropertyChanged("DateOfAttestation");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string CompanyName {
            get {
                return this.companyNameField;
            }
            set {
                this.companyNameField = value;
                this.RaisePropertyChanged("CompanyName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string ContactName {
            get {
                return this.contactNameField;
            }
            set {
                this.contactNameField = value;
                this.RaisePropertyChanged("ContactName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string ContactPhone {
            get {
                return this.contactPhoneField;
            }
            set {
                this.contactPhoneField = value;
                this.RaisePropertyChanged("ContactPhone");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string ContactEmail {
            get {
                return this.contactEmailField;
            }
            set {
                this.contactEmailField = value;
                this.RaisePropertyChanged("ContactEmail");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string ConcernName {
            get {
                return this.concernNameField;
            }
            set {
                this.concernNameField = value;
                this.RaisePropertyChanged("ConcernName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string ShareName {
            get {
                return this.shareNameField;
            }
            set {
                this.shareNameField = value;
                this.RaisePropertyChanged("ShareName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string EmployerName {
            get {
                return this.employerNameField;
            }
            set {
                this.employerNameField = value;
                this.RaisePropertyChanged("EmployerName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string Currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
                this.RaisePropertyChanged("Currency");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public GrantType Ruling {
            get {
                return this.rulingField;
            }
            set {
                this.rulingField = value;
                this.RaisePropertyChanged("Ruling");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public ParticularsORDType Particulars {
            get {
                return this.particularsField;
            }
            set {
                this.particularsField = value;
                this.RaisePropertyChanged("Particulars");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public TimePeriodType Period {
            get {
                return this.periodField;
            }
            set {
                this.periodField = value;
                this.RaisePropertyChanged("Period");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=15)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Notification", Namespace="http://www.swissdec.ch/schema/common/20200220/Common", IsNullable=false)]
        public www.swissdec.ch.schema.common._20200220.Common1.NotificationType[] Comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
                this.RaisePropertyChanged("Comment");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RectificateType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.DateTime originalDateField;
        
        private string originalDocIDField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=0)]
        public System.DateTime OriginalDate {
            get {
                return this.originalDateField;
            }
            set {
                this.originalDateField = value;
                this.RaisePropertyChanged("OriginalDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string OriginalDocID {
            get {
                return this.originalDocIDField;
            }
            set {
                this.originalDocIDField = value;
                this.RaisePropertyChanged("OriginalDocID");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GrantType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.DateTime allowedField;
        
        private CantonAddressType cantonField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=0)]
        public System.DateTime Allowed {
            get {
                return this.allowedField;
            }
            set {
                this.allowedField = value;
                this.RaisePropertyChanged("Allowed");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public CantonAddressType Canton {
            get {
                return this.cantonField;
            }
            set {
                this.cantonField = value;
                this.RaisePropertyChanged("Canton");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ParticularsORDType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private SocialInsuranceIdentificationType socialInsuranceIdentificationField;
        
        private System.DateTime dateOfBirthField;
        
        private bool dateOfBirthFieldSpecified;
        
        private string lastnameField;
        
        private string firstnameField;
        
        private AddressType addressField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=1)]
        public System.DateTime DateOfBirth {
            get {
                return this.dateOfBirthField;
            }
            set {
                this.dateOfBirthField = value;
                this.RaisePropertyChanged("DateOfBirth");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateOfBirthSpecified {
            get {
                return this.dateOfBirthFieldSpecified;
            }
            set {
                this.dateOfBirthFieldSpecified = value;
                this.RaisePropertyChanged("DateOfBirthSpecified");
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
        public AddressType Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
                this.RaisePropertyChanged("Address");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FormularBType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private HeaderCommonType headerField;
        
        private TableBLineType[] lineField;
        
        private decimal totalFiscaleDeductionField;
        
        private decimal totalTaxableIncomeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public HeaderCommonType Header {
            get {
                return this.headerField;
            }
            set {
                this.headerField = value;
                this.RaisePropertyChanged("Header");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Line", Order=1)]
        public TableBLineType[] Line {
            get {
                return this.lineField;
            }
            set {
                this.lineField = value;
                this.RaisePropertyChanged("Line");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal TotalFiscaleDeduction {
            get {
                return this.totalFiscaleDeductionField;
            }
            set {
                this.totalFiscaleDeductionField = value;
                this.RaisePropertyChanged("TotalFiscaleDeduction");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal TotalTaxableIncome {
            get {
                return this.totalTaxableIncomeField;
            }
            set {
                this.totalTaxableIncomeField = value;
                this.RaisePropertyChanged("TotalTaxableIncome");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TableAWealthType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private TableAWealthLineType[] lineField;
        
        private decimal totalTaxableWealthInCHField;
        
        [System.Xml.Serialization.XmlElementAttribute("Line", Order=0)]
        public TableAWealthLineType[] Line {
            get {
                return this.lineField;
            }
            set {
                this.lineField = value;
                this.RaisePropertyChanged("Line");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal TotalTaxableWealthInCH {
            get {
                return this.totalTaxableWealthInCHField;
            }
            set {
                this.totalTaxableWealthInCHField = value;
                this.RaisePropertyChanged("TotalTaxableWealthInCH");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TableAIncomeType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private TableAIncomeLineType[] lineField;
        
        private decimal totalIncomeDeclaredInSalaryCertificateField;
        
        [System.Xml.Serialization.XmlElementAttribute("Line", Order=0)]
        public TableAIncomeLineType[] Line {
            get {
                return this.lineField;
            }
            set {
                this.lineField = value;
                this.RaisePropertyChanged("Line");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal TotalIncomeDeclaredInSalaryCertificate {
            get {
                return this.totalIncomeDeclaredInSalaryCertificateField;
            }
            set {
                this.totalIncomeDeclaredInSalaryCertificateField = value;
                this.RaisePropertyChanged("TotalIncomeDeclaredInSalaryCertificate");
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
}
