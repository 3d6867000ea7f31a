using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;
namespace dvw.schema.swissdec.EasyLaAF
{
  [GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
  [System.SerializableAttribute()]
  [DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(TypeName = "UVG-LAA-SalaryType", Namespace = "http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
  public class UVGLAASalaryType : object, System.ComponentModel.INotifyPropertyChanged
  {

    private TimePeriodType accountingTimeField;

    private string uVGLAACodeField;

    private global::System.Decimal uVGLAAGrossSalaryField;

    private global::System.Decimal uVGLAABaseSalaryField;

    private global::System.Decimal uVGLAAContributorySalaryField;

    private string institutionIDRefField;

    [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
    public TimePeriodType AccountingTime
    {
      get
      {
        return accountingTimeField;
      }
      set
      {
        accountingTimeField = value;
        RaisePropertyChanged("AccountingTime");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute("UVG-LAA-Code", DataType = "NMTOKEN", Order = 1)]
    public string UVGLAACode
    {
      get
      {
        return uVGLAACodeField;
      }
      set
      {
        uVGLAACodeField = value;
        RaisePropertyChanged("UVGLAACode");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute("UVG-LAA-GrossSalary", Order = 2)]
    public global::System.Decimal UVGLAAGrossSalary
    {
      get
      {
        return uVGLAAGrossSalaryField;
      }
      set
      {
        uVGLAAGrossSalaryField = value;
        RaisePropertyChanged("UVGLAAGrossSalary");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute("UVG-LAA-BaseSalary", Order = 3)]
    public global::System.Decimal UVGLAABaseSalary
    {
      get
      {
        return uVGLAABaseSalaryField;
      }
      set
      {
        uVGLAABaseSalaryField = value;
        RaisePropertyChanged("UVGLAABaseSalary");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute("UVG-LAA-ContributorySalary", Order = 4)]
    public global::System.Decimal UVGLAAContributorySalary
    {
      get
      {
        return uVGLAAContributorySalaryField;
      }
      set
      {
        uVGLAAContributorySalaryField = value;
        RaisePropertyChanged("UVGLAAContributorySalary");
      }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string institutionIDRef
    {
      get
      {
        return institutionIDRefField;
      }
      set
      {
        institutionIDRefField = value;
        RaisePropertyChanged("institutionIDRef");
      }
    }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName)
    {
      System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
      if ((propertyChanged != null))
      {
        propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }
  }

  [GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
  [System.SerializableAttribute()]
  [DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
  public class FamilyIncomePerChildType : object, System.ComponentModel.INotifyPropertyChanged
  {

    private TimePeriodType familyIncomePerChildPeriodField;

    private string lastnameField;

    private string firstnameField;

    private SexType sexField;

    private bool sexFieldSpecified;

    private System.DateTime dateOfBirthField;

    private bool dateOfBirthFieldSpecified;

    private string sVASNumberField;

    private global::System.Decimal familyIncomeField;

    private global::System.Decimal familyIncomeSupplementSingularField;

    private bool familyIncomeSupplementSingularFieldSpecified;

    [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
    public TimePeriodType FamilyIncomePerChildPeriod
    {
      get
      {
        return familyIncomePerChildPeriodField;
      }
      set
      {
        familyIncomePerChildPeriodField = value;
        RaisePropertyChanged("FamilyIncomePerChildPeriod");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
    public string Lastname
    {
      get
      {
        return lastnameField;
      }
      set
      {
        lastnameField = value;
        RaisePropertyChanged("Lastname");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
    public string Firstname
    {
      get
      {
        return firstnameField;
      }
      set
      {
        firstnameField = value;
        RaisePropertyChanged("Firstname");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
    public SexType Sex
    {
      get
      {
        return sexField;
      }
      set
      {
        sexField = value;
        RaisePropertyChanged("Sex");
      }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool SexSpecified
    {
      get
      {
        return sexFieldSpecified;
      }
      set
      {
        sexFieldSpecified = value;
        RaisePropertyChanged("SexSpecified");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute(DataType = "date", Order = 4)]
    public System.DateTime DateOfBirth
    {
      get
      {
        return dateOfBirthField;
      }
      set
      {
        dateOfBirthField = value;
        RaisePropertyChanged("DateOfBirth");
      }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool DateOfBirthSpecified
    {
      get
      {
        return dateOfBirthFieldSpecified;
      }
      set
      {
        dateOfBirthFieldSpecified = value;
        RaisePropertyChanged("DateOfBirthSpecified");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute("SV-AS-Number", DataType = "NMTOKEN", Order = 5)]
    public string SVASNumber
    {
      get
      {
        return sVASNumberField;
      }
      set
      {
        sVASNumberField = value;
        RaisePropertyChanged("SVASNumber");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute(Order = 6)]
    public global::System.Decimal FamilyIncome
    {
      get
      {
        return familyIncomeField;
      }
      set
      {
        familyIncomeField = value;
        RaisePropertyChanged("FamilyIncome");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute(Order = 7)]
    public global::System.Decimal FamilyIncomeSupplementSingular
    {
      get
      {
        return familyIncomeSupplementSingularField;
      }
      set
      {
        familyIncomeSupplementSingularField = value;
        RaisePropertyChanged("FamilyIncomeSupplementSingular");
      }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool FamilyIncomeSupplementSingularSpecified
    {
      get
      {
        return familyIncomeSupplementSingularFieldSpecified;
      }
      set
      {
        familyIncomeSupplementSingularFieldSpecified = value;
        RaisePropertyChanged("FamilyIncomeSupplementSingularSpecified");
      }
    }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName)
    {
      System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
      if ((propertyChanged != null))
      {
        propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }
  }

  [GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
  [System.SerializableAttribute()]
  [DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(TypeName = "FAK-CAF-FamilyIncomeSupplementDetailType", Namespace = "http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
  public class FAKCAFFamilyIncomeSupplementDetailType : object, System.ComponentModel.INotifyPropertyChanged
  {

    private global::System.Decimal familyIncomeSupplementRepetitiveField;

    private bool familyIncomeSupplementRepetitiveFieldSpecified;

    private FamilyIncomePerChildType[] familyIncomePerChildrenField;

    [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
    public global::System.Decimal FamilyIncomeSupplementRepetitive
    {
      get
      {
        return familyIncomeSupplementRepetitiveField;
      }
      set
      {
        familyIncomeSupplementRepetitiveField = value;
        RaisePropertyChanged("FamilyIncomeSupplementRepetitive");
      }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool FamilyIncomeSupplementRepetitiveSpecified
    {
      get
      {
        return familyIncomeSupplementRepetitiveFieldSpecified;
      }
      set
      {
        familyIncomeSupplementRepetitiveFieldSpecified = value;
        RaisePropertyChanged("FamilyIncomeSupplementRepetitiveSpecified");
      }
    }

    [System.Xml.Serialization.XmlArrayAttribute(Order = 1)]
    [System.Xml.Serialization.XmlArrayItemAttribute("FamilyIncomePerChild", IsNullable = false)]
    public FamilyIncomePerChildType[] FamilyIncomePerChildren
    {
      get
      {
        return familyIncomePerChildrenField;
      }
      set
      {
        familyIncomePerChildrenField = value;
        RaisePropertyChanged("FamilyIncomePerChildren");
      }
    }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName)
    {
      System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
      if ((propertyChanged != null))
      {
        propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }
  }

  [GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
  [System.SerializableAttribute()]
  [DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(TypeName = "FAK-CAF-DeclarationCategoryType", Namespace = "http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
  public class FAKCAFDeclarationCategoryType : object, System.ComponentModel.INotifyPropertyChanged
  {

    private DeclarationCategoryDetailEntryType entryField;

    private FAKCAFDeclarationCategoryDetailWithdrawalType withdrawalField;

    [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
    public DeclarationCategoryDetailEntryType Entry
    {
      get
      {
        return entryField;
      }
      set
      {
        entryField = value;
        RaisePropertyChanged("Entry");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
    public FAKCAFDeclarationCategoryDetailWithdrawalType Withdrawal
    {
      get
      {
        return withdrawalField;
      }
      set
      {
        withdrawalField = value;
        RaisePropertyChanged("Withdrawal");
      }
    }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName)
    {
      System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
      if ((propertyChanged != null))
      {
        propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }
  }

  [GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
  [System.SerializableAttribute()]
  [DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(TypeName = "FAK-CAF-SalaryType", Namespace = "http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
  public class FAKCAFSalaryType : object, System.ComponentModel.INotifyPropertyChanged
  {

    private FAKCAFDeclarationCategoryType declarationCategoryField;

    private TimePeriodType fAKCAFPeriodField;

    private global::System.Decimal fAKCAFContributorySalaryField;

    private FAKCAFFamilyIncomeSupplementType fAKCAFFamilyIncomeSupplementField;

    private CantonAddressType fAKCAFWorkplaceCantonField;

    private string institutionIDRefField;

    [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
    public FAKCAFDeclarationCategoryType DeclarationCategory
    {
      get
      {
        return declarationCategoryField;
      }
      set
      {
        declarationCategoryField = value;
        RaisePropertyChanged("DeclarationCategory");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute("FAK-CAF-Period", Order = 1)]
    public TimePeriodType FAKCAFPeriod
    {
      get
      {
        return fAKCAFPeriodField;
      }
      set
      {
        fAKCAFPeriodField = value;
        RaisePropertyChanged("FAKCAFPeriod");
      }
    }

        [System.Xml.Serialization.XmlElementAttribute("FAK-CAF-ContributorySalary", Order = 2)]
    public global::System.Decimal FAKCAFContributorySalary
    {
      get
      {
        return fAKCAFContributorySalaryField;
      }
      set
      {
        fAKCAFContributorySalaryField = value;
        RaisePropertyChanged("FAKCAFContributorySalary");
      }
    }

        [System.Xml.Serialization.XmlElementAttribute("FAK-CAF-FamilyIncomeSupplement", Order = 3)]
    public FAKCAFFamilyIncomeSupplementType FAKCAFFamilyIncomeSupplement
    {
      get
      {
        return fAKCAFFamilyIncomeSupplementField;
      }
      set
      {
        fAKCAFFamilyIncomeSupplementField = value;
        RaisePropertyChanged("FAKCAFFamilyIncomeSupplement");
      }
    }

        [System.Xml.Serialization.XmlElementAttribute("FAK-CAF-WorkplaceCanton", Order = 4)]
    public CantonAddressType FAKCAFWorkplaceCanton
    {
      get
      {
        return fAKCAFWorkplaceCantonField;
      }
      set
      {
        fAKCAFWorkplaceCantonField = value;
        RaisePropertyChanged("FAKCAFWorkplaceCanton");
      }
    }

        [System.Xml.Serialization.XmlAttributeAttribute()]
    public string institutionIDRef
    {
      get
      {
        return institutionIDRefField;
      }
      set
      {
        institutionIDRefField = value;
        RaisePropertyChanged("institutionIDRef");
      }
    }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName)
    {
      System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
      if ((propertyChanged != null))
      {
        propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }
  }

  [GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
  [System.SerializableAttribute()]
  [DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
  public class SplitsTypes : object, System.ComponentModel.INotifyPropertyChanged
  {

    private global::System.Decimal splitCurrentYearIncomeField;

    private SplitsTypesSplitPreviousYear[] splitPreviousYearField;

    [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
    public global::System.Decimal SplitCurrentYearIncome
    {
      get
      {
        return splitCurrentYearIncomeField;
      }
      set
      {
        splitCurrentYearIncomeField = value;
        RaisePropertyChanged("SplitCurrentYearIncome");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute("SplitPreviousYear", Order = 1)]
    public SplitsTypesSplitPreviousYear[] SplitPreviousYear
    {
      get
      {
        return splitPreviousYearField;
      }
      set
      {
        splitPreviousYearField = value;
        RaisePropertyChanged("SplitPreviousYear");
      }
    }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName)
    {
      System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
      if ((propertyChanged != null))
      {
        propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }
  }

  [GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
  [System.SerializableAttribute()]
  [DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
  public class SplitsTypesSplitPreviousYear : object, System.ComponentModel.INotifyPropertyChanged
  {

    private TimePeriodType periodField;

    private global::System.Decimal incomeField;

    [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
    public TimePeriodType Period
    {
      get
      {
        return periodField;
      }
      set
      {
        periodField = value;
        RaisePropertyChanged("Period");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
    public global::System.Decimal Income
    {
      get
      {
        return incomeField;
      }
      set
      {
        incomeField = value;
        RaisePropertyChanged("Income");
      }
    }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName)
    {
      System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
      if ((propertyChanged != null))
      {
        propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }
  }

  [GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
  [System.SerializableAttribute()]
  [DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(TypeName = "AHV-AVS-SalaryType", Namespace = "http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
  public class AHVAVSSalaryType : object, System.ComponentModel.INotifyPropertyChanged
  {

    private AHVAVSDeclarationCategoryType declarationCategoryField;

    private TimePeriodType accountingTimeField;

    private global::System.Decimal aHVAVSIncomeField;

    private AHVAVSIncomeSplitsType aHVAVSIncomeSplitsField;

    private global::System.Decimal aHVAVSOpenField;

    private bool aHVAVSOpenFieldSpecified;

    private global::System.Decimal aLVACIncomeField;

    private global::System.Decimal aLVZACSIncomeField;

    private bool aLVZACSIncomeFieldSpecified;

    private global::System.Decimal aLVACOpenField;

    private bool aLVACOpenFieldSpecified;

    private DegreeOfRelationshipType degreeOfRelationshipField;

    private bool degreeOfRelationshipFieldSpecified;

    private string institutionIDRefField;

    [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
    public AHVAVSDeclarationCategoryType DeclarationCategory
    {
      get
      {
        return declarationCategoryField;
      }
      set
      {
        declarationCategoryField = value;
        RaisePropertyChanged("DeclarationCategory");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
    public TimePeriodType AccountingTime
    {
      get
      {
        return accountingTimeField;
      }
      set
      {
        accountingTimeField = value;
        RaisePropertyChanged("AccountingTime");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute("AHV-AVS-Income", Order = 2)]
    public global::System.Decimal AHVAVSIncome
    {
      get
      {
        return aHVAVSIncomeField;
      }
      set
      {
        aHVAVSIncomeField = value;
        RaisePropertyChanged("AHVAVSIncome");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute("AHV-AVS-IncomeSplits", Order = 3)]
    public AHVAVSIncomeSplitsType AHVAVSIncomeSplits
    {
      get
      {
        return aHVAVSIncomeSplitsField;
      }
      set
      {
        aHVAVSIncomeSplitsField = value;
        RaisePropertyChanged("AHVAVSIncomeSplits");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute("AHV-AVS-Open", Order = 4)]
    public global::System.Decimal AHVAVSOpen
    {
      get
      {
        return aHVAVSOpenField;
      }
      set
      {
        aHVAVSOpenField = value;
        RaisePropertyChanged("AHVAVSOpen");
      }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool AHVAVSOpenSpecified
    {
      get
      {
        return aHVAVSOpenFieldSpecified;
      }
      set
      {
        aHVAVSOpenFieldSpecified = value;
        RaisePropertyChanged("AHVAVSOpenSpecified");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute("ALV-AC-Income", Order = 5)]
    public global::System.Decimal ALVACIncome
    {
      get
      {
        return aLVACIncomeField;
      }
      set
      {
        aLVACIncomeField = value;
        RaisePropertyChanged("ALVACIncome");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute("ALVZ-ACS-Income", Order = 6)]
    public global::System.Decimal ALVZACSIncome
    {
      get
      {
        return aLVZACSIncomeField;
      }
      set
      {
        aLVZACSIncomeField = value;
        RaisePropertyChanged("ALVZACSIncome");
      }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool ALVZACSIncomeSpecified
    {
      get
      {
        return aLVZACSIncomeFieldSpecified;
      }
      set
      {
        aLVZACSIncomeFieldSpecified = value;
        RaisePropertyChanged("ALVZACSIncomeSpecified");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute("ALV-AC-Open", Order = 7)]
    public global::System.Decimal ALVACOpen
    {
      get
      {
        return aLVACOpenField;
      }
      set
      {
        aLVACOpenField = value;
        RaisePropertyChanged("ALVACOpen");
      }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool ALVACOpenSpecified
    {
      get
      {
        return aLVACOpenFieldSpecified;
      }
      set
      {
        aLVACOpenFieldSpecified = value;
        RaisePropertyChanged("ALVACOpenSpecified");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute(Order = 8)]
    public DegreeOfRelationshipType DegreeOfRelationship
    {
      get
      {
        return degreeOfRelationshipField;
      }
      set
      {
        degreeOfRelationshipField = value;
        RaisePropertyChanged("DegreeOfRelationship");
      }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool DegreeOfRelationshipSpecified
    {
      get
      {
        return degreeOfRelationshipFieldSpecified;
      }
      set
      {
        degreeOfRelationshipFieldSpecified = value;
        RaisePropertyChanged("DegreeOfRelationshipSpecified");
      }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string institutionIDRef
    {
      get
      {
        return institutionIDRefField;
      }
      set
      {
        institutionIDRefField = value;
        RaisePropertyChanged("institutionIDRef");
      }
    }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName)
    {
      System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
      if ((propertyChanged != null))
      {
        propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }
  }

  [GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
  [System.SerializableAttribute()]
  [DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.swissdec.ch/schema/common/20200220/Common")]
  public class WorkType : object, System.ComponentModel.INotifyPropertyChanged
  {

    private WorkTypeWorkingTime workingTimeField;

    private System.DateTime entryDateField;

    private System.DateTime withdrawalDateField;

    private bool withdrawalDateFieldSpecified;

    [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
    public WorkTypeWorkingTime WorkingTime
    {
      get
      {
        return workingTimeField;
      }
      set
      {
        workingTimeField = value;
        RaisePropertyChanged("WorkingTime");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute(DataType = "date", Order = 1)]
    public System.DateTime EntryDate
    {
      get
      {
        return entryDateField;
      }
      set
      {
        entryDateField = value;
        RaisePropertyChanged("EntryDate");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute(DataType = "date", Order = 2)]
    public System.DateTime WithdrawalDate
    {
      get
      {
        return withdrawalDateField;
      }
      set
      {
        withdrawalDateField = value;
        RaisePropertyChanged("WithdrawalDate");
      }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool WithdrawalDateSpecified
    {
      get
      {
        return withdrawalDateFieldSpecified;
      }
      set
      {
        withdrawalDateFieldSpecified = value;
        RaisePropertyChanged("WithdrawalDateSpecified");
      }
    }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName)
    {
      System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
      if ((propertyChanged != null))
      {
        propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }
  }

  [GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
  [System.SerializableAttribute()]
  [DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.swissdec.ch/schema/common/20200220/Common")]
  public class WorkTypeWorkingTimeSteady : object, System.ComponentModel.INotifyPropertyChanged
  {

    private object itemField;

    private ItemChoiceType1 itemElementNameField;

    private global::System.Decimal activityRateField;

    [System.Xml.Serialization.XmlElementAttribute("WeeklyHours", typeof(global::System.Decimal), Order = 0)]
    [System.Xml.Serialization.XmlElementAttribute("WeeklyHoursAndLessons", typeof(WeeklyHoursAndLessonsType), Order = 0)]
    [System.Xml.Serialization.XmlElementAttribute("WeeklyLessons", typeof(global::System.Decimal), Order = 0)]
    [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
    public object Item
    {
      get
      {
        return itemField;
      }
      set
      {
        itemField = value;
        RaisePropertyChanged("Item");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public ItemChoiceType1 ItemElementName
    {
      get
      {
        return itemElementNameField;
      }
      set
      {
        itemElementNameField = value;
        RaisePropertyChanged("ItemElementName");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
    public global::System.Decimal ActivityRate
    {
      get
      {
        return activityRateField;
      }
      set
      {
        activityRateField = value;
        RaisePropertyChanged("ActivityRate");
      }
    }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName)
    {
      System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
      if ((propertyChanged != null))
      {
        propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }
  }
}
