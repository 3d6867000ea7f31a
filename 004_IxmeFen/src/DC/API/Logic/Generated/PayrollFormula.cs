namespace DC.API.Logic.Generated {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
    public partial class TableCOwnershipRightPortfolioLineType : FormularRowBaseType {
        private System.DateTime grantDateField;
        
        private string workplaceAtTimeOfGrantedParticipationsField;
        
        private string numberOfOwnershipsGrantedField;
        
        private System.DateTime vestingDateSpecifiedInPlanField;
        
        private System.DateTime expiryDateOfPossibleBlockingPeriodOfSharesHeldField;
        
        private bool expiryDateOfPossibleBlockingPeriodOfSharesHeldFieldSpecified;
        
        private decimal potentialExercisePriceField;
        
        private System.DateTime expiryDateField;
        
        private bool expiryDateFieldSpecified;
        
        private System.DateTime vestingDateField;
        
        private bool vestingDateFieldSpecified;
        
        private Location2Type workplaceAtVestingDateField;
        
        private bool workplaceAtVestingDateFieldSpecified;
        
        private string numberOfOwnershipsRealizedSinceGrantField;
        
        private string numberCancelledField;
        
        private string workingDaysInCHEmissionVestingField;
        
        private string daysEmissionVestingField;
        
        private decimal partRealizedInCHPercentageField;
        
        private bool partRealizedInCHPercentageFieldSpecified;
        
        private string numberOfOwnershipsAtEndOfPeriodField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "date", Order = 0)]
        public System.DateTime GrantDate {
            get {
                return this.grantDateField;
            }
            set {
                this.grantDateField = value;
                this.RaisePropertyChanged("GrantDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string WorkplaceAtTimeOfGrantedParticipations {
            get {
                return this.workplaceAtTimeOfGrantedParticipationsField;
            }
            set {
                this.workplaceAtTimeOfGrantedParticipationsField = value;
                this.RaisePropertyChanged("WorkplaceAtTimeOfGrantedParticipations");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer", Order = 2)]
        public string NumberOfOwnershipsGranted {
            get {
                return this.numberOfOwnershipsGrantedField;
            }
            set {
                this.numberOfOwnershipsGrantedField = value;
                this.RaisePropertyChanged("NumberOfOwnershipsGranted");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "date", Order = 3)]
        public System.DateTime VestingDateSpecifiedInPlan {
            get {
                return this.vestingDateSpecifiedInPlanField;
            }
            set {
                this.vestingDateSpecifiedInPlanField = value;
                this.RaisePropertyChanged("VestingDateSpecifiedInPlan");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "date", Order = 4)]
        public System.DateTime ExpiryDateOfPossibleBlockingPeriodOfSharesHeld {
            get {
                return this.expiryDateOfPossibleBlockingPeriodOfSharesHeldField;
            }
            set {
                this.expiryDateOfPossibleBlockingPeriodOfSharesHeldField = value;
                this.RaisePropertyChanged("ExpiryDateOfPossibleBlockingPeriodOfSharesHeld");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExpiryDateOfPossibleBlockingPeriodOfSharesHeldSpecified {
            get {
                return this.expiryDateOfPossibleBlockingPeriodOfSharesHeldFieldSpecified;
            }
            set {
                this.expiryDateOfPossibleBlockingPeriodOfSharesHeldFieldSpecified = value;
                this.RaisePropertyChanged("ExpiryDateOfPossibleBlockingPeriodOfSharesHeldSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 5)]
        public decimal PotentialExercisePrice {
            get {
                return this.potentialExercisePriceField;
            }
            set {
                this.potentialExercisePriceField = value;
                this.RaisePropertyChanged("PotentialExercisePrice");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "date", Order = 6)]
        public System.DateTime ExpiryDate {
            get {
                return this.expiryDateField;
            }
            set {
                this.expiryDateField = value;
                this.RaisePropertyChanged("ExpiryDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExpiryDateSpecified {
            get {
                return this.expiryDateFieldSpecified;
            }
            set {
                this.expiryDateFieldSpecified = value;
                this.RaisePropertyChanged("ExpiryDateSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "date", Order = 7)]
        public System.DateTime VestingDate {
            get {
                return this.vestingDateField;
            }
            set {
                this.vestingDateField = value;
                this.RaisePropertyChanged("VestingDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VestingDateSpecified {
            get {
                return this.vestingDateFieldSpecified;
            }
            set {
                this.vestingDateFieldSpecified = value;
                this.RaisePropertyChanged("VestingDateSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 8)]
        public Location2Type WorkplaceAtVestingDate {
            get {
                return this.workplaceAtVestingDateField;
            }
            set {
                this.workplaceAtVestingDateField = value;
                this.RaisePropertyChanged("WorkplaceAtVestingDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WorkplaceAtVestingDateSpecified {
            get {
                return this.workplaceAtVestingDateFieldSpecified;
            }
            set {
                this.workplaceAtVestingDateFieldSpecified = value;
                this.RaisePropertyChanged("WorkplaceAtVestingDateSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer", Order = 9)]
        public string NumberOfOwnershipsRealizedSinceGrant {
            get {
                return this.numberOfOwnershipsRealizedSinceGrantField;
            }
            set {
                this.numberOfOwnershipsRealizedSinceGrantField = value;
                this.RaisePropertyChanged("NumberOfOwnershipsRealizedSinceGrant");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer", Order = 10)]
        public string NumberCancelled {
            get {
                return this.numberCancelledField;
            }
            set {
                this.numberCancelledField = value;
                this.RaisePropertyChanged("NumberCancelled");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("WorkingDaysInCH-Emission-Vesting", DataType = "integer", Order = 11)]
        public string WorkingDaysInCHEmissionVesting {
            get {
                return this.workingDaysInCHEmissionVestingField;
            }
            set {
                this.workingDaysInCHEmissionVestingField = value;
                this.RaisePropertyChanged("WorkingDaysInCHEmissionVesting");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DaysEmission-Vesting", DataType = "integer", Order = 12)]
        public string DaysEmissionVesting {
            get {
                return this.daysEmissionVestingField;
            }
            set {
                this.daysEmissionVestingField = value;
                this.RaisePropertyChanged("DaysEmissionVesting");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PartRealizedInCH-Percentage", Order = 13)]
        public decimal PartRealizedInCHPercentage {
            get {
                return this.partRealizedInCHPercentageField;
            }
            set {
                this.partRealizedInCHPercentageField = value;
                this.RaisePropertyChanged("PartRealizedInCHPercentage");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PartRealizedInCHPercentageSpecified {
            get {
                return this.partRealizedInCHPercentageFieldSpecified;
            }
            set {
                this.partRealizedInCHPercentageFieldSpecified = value;
                this.RaisePropertyChanged("PartRealizedInCHPercentageSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer", Order = 14)]
        public string NumberOfOwnershipsAtEndOfPeriod {
            get {
                return this.numberOfOwnershipsAtEndOfPeriodField;
            }
            set {
                this.numberOfOwnershipsAtEndOfPeriodField = value;
                this.RaisePropertyChanged("NumberOfOwnershipsAtEndOfPeriod");
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TableCOwnershipRightPortfolioLineType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TableCIncomeLineType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TableBLineType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TableAWealthLineType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TableAIncomeLineType))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
    public partial class FormularRowBaseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string sharePlanDescriptionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string SharePlanDescription {
            get {
                return this.sharePlanDescriptionField;
            }
            set {
                this.sharePlanDescriptionField = value;
                this.RaisePropertyChanged("SharePlanDescription");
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

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
    public partial class TableCIncomeLineType : FormularRowBaseType {
        private System.DateTime realizationDateField;
        
        private string numberOfOwnershipsRealizedDuringPeriodField;
        
        private System.DateTime grantDateField;
        
        private System.DateTime vestingDateField;
        
        private decimal potentialExercisePriceField;
        
        private decimal itemField;
        
        private ItemChoiceType6 itemElementNameField;
        
        private System.DateTime expiryDateOfPossibleBlockingPeriodOfSharesHeldField;
        
        private bool expiryDateOfPossibleBlockingPeriodOfSharesHeldFieldSpecified;
        
        private decimal durationBlockingPeriodField;
        
        private bool durationBlockingPeriodFieldSpecified;
        
        private decimal reductionIncomePercentageField;
        
        private bool reductionIncomePercentageFieldSpecified;
        
        private decimal incomeTimeOfRealisationField;
        
        private decimal currencyRateAtRealizationField;
        
        private decimal totalIncomeAtRealizationField;
        
        private decimal partInCHPercentageField;
        
        private decimal partIncomeCHField;
        
        private decimal partIncomeAbroadField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "date", Order = 0)]
        public System.DateTime RealizationDate {
            get {
                return this.realizationDateField;
            }
            set {
                this.realizationDateField = value;
                this.RaisePropertyChanged("RealizationDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer", Order = 1)]
        public string NumberOfOwnershipsRealizedDuringPeriod {
            get {
                return this.numberOfOwnershipsRealizedDuringPeriodField;
            }
            set {
                this.numberOfOwnershipsRealizedDuringPeriodField = value;
                this.RaisePropertyChanged("NumberOfOwnershipsRealizedDuringPeriod");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "date", Order = 2)]
        public System.DateTime GrantDate {
            get {
                return this.grantDateField;
            }
            set {
                this.grantDateField = value;
                this.RaisePropertyChanged("GrantDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "date", Order = 3)]
        public System.DateTime VestingDate {
            get {
                return this.vestingDateField;
            }
            set {
                this.vestingDateField = value;
                this.RaisePropertyChanged("VestingDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 4)]
        public decimal PotentialExercisePrice {
            get {
                return this.potentialExercisePriceField;
            }
            set {
                this.potentialExercisePriceField = value;
                this.RaisePropertyChanged("PotentialExercisePrice");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("MarketValueAtTimeOfRealization", typeof(decimal), Order = 5)]
        [System.Xml.Serialization.XmlElementAttribute("MarketValueFormula", typeof(decimal), Order = 5)]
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 6)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType6 ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
                this.RaisePropertyChanged("ItemElementName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "date", Order = 7)]
        public System.DateTime ExpiryDateOfPossibleBlockingPeriodOfSharesHeld {
            get {
                return this.expiryDateOfPossibleBlockingPeriodOfSharesHeldField;
            }
            set {
                this.expiryDateOfPossibleBlockingPeriodOfSharesHeldField = value;
                this.RaisePropertyChanged("ExpiryDateOfPossibleBlockingPeriodOfSharesHeld");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExpiryDateOfPossibleBlockingPeriodOfSharesHeldSpecified {
            get {
                return this.expiryDateOfPossibleBlockingPeriodOfSharesHeldFieldSpecified;
            }
            set {
                this.expiryDateOfPossibleBlockingPeriodOfSharesHeldFieldSpecified = value;
                this.RaisePropertyChanged("ExpiryDateOfPossibleBlockingPeriodOfSharesHeldSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 8)]
        public decimal DurationBlockingPeriod {
            get {
                return this.durationBlockingPeriodField;
            }
            set {
                this.durationBlockingPeriodField = value;
                this.RaisePropertyChanged("DurationBlockingPeriod");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DurationBlockingPeriodSpecified {
            get {
                return this.durationBlockingPeriodFieldSpecified;
            }
            set {
                this.durationBlockingPeriodFieldSpecified = value;
                this.RaisePropertyChanged("DurationBlockingPeriodSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 9)]
        public decimal ReductionIncomePercentage {
            get {
                return this.reductionIncomePercentageField;
            }
            set {
                this.reductionIncomePercentageField = value;
                this.RaisePropertyChanged("ReductionIncomePercentage");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 10)]
        public decimal IncomeTimeOfRealisation {
            get {
                return this.incomeTimeOfRealisationField;
            }
            set {
                this.incomeTimeOfRealisationField = value;
                this.RaisePropertyChanged("IncomeTimeOfRealisation");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 11)]
        public decimal CurrencyRateAtRealization {
            get {
                return this.currencyRateAtRealizationField;
            }
            set {
                this.currencyRateAtRealizationField = value;
                this.RaisePropertyChanged("CurrencyRateAtRealization");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 12)]
        public decimal TotalIncomeAtRealization {
            get {
                return this.totalIncomeAtRealizationField;
            }
            set {
                this.totalIncomeAtRealizationField = value;
                this.RaisePropertyChanged("TotalIncomeAtRealization");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PartInCH-Percentage", Order = 13)]
        public decimal PartInCHPercentage {
            get {
                return this.partInCHPercentageField;
            }
            set {
                this.partInCHPercentageField = value;
                this.RaisePropertyChanged("PartInCHPercentage");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 14)]
        public decimal PartIncomeCH {
            get {
                return this.partIncomeCHField;
            }
            set {
                this.partIncomeCHField = value;
                this.RaisePropertyChanged("PartIncomeCH");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 15)]
        public decimal PartIncomeAbroad {
            get {
                return this.partIncomeAbroadField;
            }
            set {
                this.partIncomeAbroadField = value;
                this.RaisePropertyChanged("PartIncomeAbroad");
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
    public partial class TableBLineType : FormularRowBaseType {
        private System.DateTime expiryDateBeforeReleaseBlockingPeriodField;
        
        private string numberOfOwnershipsUnlockedOrReturnedField;
        
        private decimal itemField;
        
        private ItemChoiceType5 itemElementNameField;
        
        private string formulaField;
        
        private decimal restitutionPriceField;
        
        private System.DateTime acquisitionDateOfShareField;
        
        private bool acquisitionDateOfShareFieldSpecified;
        
        private System.DateTime originalExpiryDateBlockingPeriodField;
        
        private decimal durationOfRemainingBlockingPeriodField;
        
        private bool durationOfRemainingBlockingPeriodFieldSpecified;
        
        private decimal reductionAssetPercentageField;
        
        private decimal reducedMarketValueField;
        
        private bool reducedMarketValueFieldSpecified;
        
        private decimal monetaryValuesAdvantagesPerShareField;
        
        private decimal monetaryValuesAdvantagesTotalField;
        
        private decimal currencyRateField;
        
        private decimal taxableIncomeOrFiscaleDeductionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "date", Order = 0)]
        public System.DateTime ExpiryDateBeforeReleaseBlockingPeriod {
            get {
                return this.expiryDateBeforeReleaseBlockingPeriodField;
            }
            set {
                this.expiryDateBeforeReleaseBlockingPeriodField = value;
                this.RaisePropertyChanged("ExpiryDateBeforeReleaseBlockingPeriod");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer", Order = 1)]
        public string NumberOfOwnershipsUnlockedOrReturned {
            get {
                return this.numberOfOwnershipsUnlockedOrReturnedField;
            }
            set {
                this.numberOfOwnershipsUnlockedOrReturnedField = value;
                this.RaisePropertyChanged("NumberOfOwnershipsUnlockedOrReturned");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("MarketValueAtTimeOfUnlockingOrRestitution", typeof(decimal), Order = 2)]
        [System.Xml.Serialization.XmlElementAttribute("MarketValueFormula", typeof(decimal), Order = 2)]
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType5 ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
                this.RaisePropertyChanged("ItemElementName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 4)]
        public string Formula {
            get {
                return this.formulaField;
            }
            set {
                this.formulaField = value;
                this.RaisePropertyChanged("Formula");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 5)]
        public decimal RestitutionPrice {
            get {
                return this.restitutionPriceField;
            }
            set {
                this.restitutionPriceField = value;
                this.RaisePropertyChanged("RestitutionPrice");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "date", Order = 6)]
        public System.DateTime AcquisitionDateOfShare {
            get {
                return this.acquisitionDateOfShareField;
            }
            set {
                this.acquisitionDateOfShareField = value;
                this.RaisePropertyChanged("AcquisitionDateOfShare");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AcquisitionDateOfShareSpecified {
            get {
                return this.acquisitionDateOfShareFieldSpecified;
            }
            set {
                this.acquisitionDateOfShareFieldSpecified = value;
                this.RaisePropertyChanged("AcquisitionDateOfShareSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "date", Order = 7)]
        public System.DateTime OriginalExpiryDateBlockingPeriod {
            get {
                return this.originalExpiryDateBlockingPeriodField;
            }
            set {
                this.originalExpiryDateBlockingPeriodField = value;
                this.RaisePropertyChanged("OriginalExpiryDateBlockingPeriod");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 8)]
        public decimal DurationOfRemainingBlockingPeriod {
            get {
                return this.durationOfRemainingBlockingPeriodField;
            }
            set {
                this.durationOfRemainingBlockingPeriodField = value;
                this.RaisePropertyChanged("DurationOfRemainingBlockingPeriod");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DurationOfRemainingBlockingPeriodSpecified {
            get {
                return this.durationOfRemainingBlockingPeriodFieldSpecified;
            }
            set {
                this.durationOfRemainingBlockingPeriodFieldSpecified = value;
                this.RaisePropertyChanged("DurationOfRemainingBlockingPeriodSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 9)]
        public decimal ReductionAssetPercentage {
            get {
                return this.reductionAssetPercentageField;
            }
            set {
                this.reductionAssetPercentageField = value;
                this.RaisePropertyChanged("ReductionAssetPercentage");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 10)]
        public decimal ReducedMarketValue {
            get {
                return this.reducedMarketValueField;
            }
            set {
                this.reducedMarketValueField = value;
                this.RaisePropertyChanged("ReducedMarketValue");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReducedMarketValueSpecified {
            get {
                return this.reducedMarketValueFieldSpecified;
            }
            set {
                this.reducedMarketValueFieldSpecified = value;
                this.RaisePropertyChanged("ReducedMarketValueSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 11)]
        public decimal MonetaryValuesAdvantagesPerShare {
            get {
                return this.monetaryValuesAdvantagesPerShareField;
            }
            set {
                this.monetaryValuesAdvantagesPerShareField = value;
                this.RaisePropertyChanged("MonetaryValuesAdvantagesPerShare");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 12)]
        public decimal MonetaryValuesAdvantagesTotal {
            get {
                return this.monetaryValuesAdvantagesTotalField;
            }
            set {
                this.monetaryValuesAdvantagesTotalField = value;
                this.RaisePropertyChanged("MonetaryValuesAdvantagesTotal");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 13)]
        public decimal CurrencyRate {
            get {
                return this.currencyRateField;
            }
            set {
                this.currencyRateField = value;
                this.RaisePropertyChanged("CurrencyRate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 14)]
        public decimal TaxableIncomeOrFiscaleDeduction {
            get {
                return this.taxableIncomeOrFiscaleDeductionField;
            }
            set {
                this.taxableIncomeOrFiscaleDeductionField = value;
                this.RaisePropertyChanged("TaxableIncomeOrFiscaleDeduction");
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
    public partial class TableAWealthLineType : FormularRowBaseType {
        private System.DateTime acquisitionDateField;
        
        private System.DateTime expiryDateBlockingPeriodField;
        
        private bool expiryDateBlockingPeriodFieldSpecified;
        
        private decimal durationOfRemainingBlockingPeriodField;
        
        private bool durationOfRemainingBlockingPeriodFieldSpecified;
        
        private decimal reductionAssetPercentageField;
        
        private bool reductionAssetPercentageFieldSpecified;
        
        private string numberOfOwnershipsAcquiredField;
        
        private decimal durationObligationToReturnField;
        
        private bool durationObligationToReturnFieldSpecified;
        
        private string numberOfOwnershipsAtEndOfPeriodField;
        
        private decimal itemField;
        
        private ItemChoiceType4 itemElementNameField;
        
        private decimal discountedMarketValueField;
        
        private bool discountedMarketValueFieldSpecified;
        
        private decimal totalValueExpectedField;
        
        private decimal currencyRateField;
        
        private decimal taxableWealthInCHField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "date", Order = 0)]
        public System.DateTime AcquisitionDate {
            get {
                return this.acquisitionDateField;
            }
            set {
                this.acquisitionDateField = value;
                this.RaisePropertyChanged("AcquisitionDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "date", Order = 1)]
        public System.DateTime ExpiryDateBlockingPeriod {
            get {
                return this.expiryDateBlockingPeriodField;
            }
            set {
                this.expiryDateBlockingPeriodField = value;
                this.RaisePropertyChanged("ExpiryDateBlockingPeriod");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public decimal DurationOfRemainingBlockingPeriod {
            get {
                return this.durationOfRemainingBlockingPeriodField;
            }
            set {
                this.durationOfRemainingBlockingPeriodField = value;
                this.RaisePropertyChanged("DurationOfRemainingBlockingPeriod");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DurationOfRemainingBlockingPeriodSpecified {
            get {
                return this.durationOfRemainingBlockingPeriodFieldSpecified;
            }
            set {
                this.durationOfRemainingBlockingPeriodFieldSpecified = value;
                this.RaisePropertyChanged("DurationOfRemainingBlockingPeriodSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public decimal ReductionAssetPercentage {
            get {
                return this.reductionAssetPercentageField;
            }
            set {
                this.reductionAssetPercentageField = value;
                this.RaisePropertyChanged("ReductionAssetPercentage");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReductionAssetPercentageSpecified {
            get {
                return this.reductionAssetPercentageFieldSpecified;
            }
            set {
                this.reductionAssetPercentageFieldSpecified = value;
                this.RaisePropertyChanged("ReductionAssetPercentageSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer", Order = 4)]
        public string NumberOfOwnershipsAcquired {
            get {
                return this.numberOfOwnershipsAcquiredField;
            }
            set {
                this.numberOfOwnershipsAcquiredField = value;
                this.RaisePropertyChanged("NumberOfOwnershipsAcquired");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 5)]
        public decimal DurationObligationToReturn {
            get {
                return this.durationObligationToReturnField;
            }
            set {
                this.durationObligationToReturnField = value;
                this.RaisePropertyChanged("DurationObligationToReturn");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer", Order = 6)]
        public string NumberOfOwnershipsAtEndOfPeriod {
            get {
                return this.numberOfOwnershipsAtEndOfPeriodField;
            }
            set {
                this.numberOfOwnershipsAtEndOfPeriodField = value;
                this.RaisePropertyChanged("NumberOfOwnershipsAtEndOfPeriod");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("MarketValueAtEndOfPeriod", typeof(decimal), Order = 7)]
        [System.Xml.Serialization.XmlElementAttribute("MarketValueFormula", typeof(decimal), Order = 7)]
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 8)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType4 ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
                this.RaisePropertyChanged("ItemElementName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 9)]
        public decimal DiscountedMarketValue {
            get {
                return this.discountedMarketValueField;
            }
            set {
                this.discountedMarketValueField = value;
                this.RaisePropertyChanged("DiscountedMarketValue");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DiscountedMarketValueSpecified {
            get {
                return this.discountedMarketValueFieldSpecified;
            }
            set {
                this.discountedMarketValueFieldSpecified = value;
                this.RaisePropertyChanged("DiscountedMarketValueSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 10)]
        public decimal TotalValueExpected {
            get {
                return this.totalValueExpectedField;
            }
            set {
                this.totalValueExpectedField = value;
                this.RaisePropertyChanged("TotalValueExpected");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 11)]
        public decimal CurrencyRate {
            get {
                return this.currencyRateField;
            }
            set {
                this.currencyRateField = value;
                this.RaisePropertyChanged("CurrencyRate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 12)]
        public decimal TaxableWealthInCH {
            get {
                return this.taxableWealthInCHField;
            }
            set {
                this.taxableWealthInCHField = value;
                this.RaisePropertyChanged("TaxableWealthInCH");
            }
        }
    }
}
