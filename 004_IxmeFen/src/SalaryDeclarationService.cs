using www.swissdec.ch.schema.common._20200220.Common1;


[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(WrapperName="CheckInteroperabilityResponse", WrapperNamespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes", IsWrapped=true)]
[System.Xml.Serialization.XmlRoot("CheckInteroperabilityResponse", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes", IsNullable=false)]
public class CheckInteroperabilityResponse {
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common", Order=0)]
    [System.Xml.Serialization.XmlElement(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
    public www.swissdec.ch.schema.common._20200220.Common1.UserAgentType UserAgent;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common", Order=1)]
    [System.Xml.Serialization.XmlElement(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
    public bool UmlautStringIsCorrect;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common", Order=2)]
    [System.Xml.Serialization.XmlElement(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
    public bool FirstOperandIsCorrect;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common", Order=3)]
    [System.Xml.Serialization.XmlElement(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
    public string UmlautString;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common", Order=4)]
    [System.Xml.Serialization.XmlElement(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
    public decimal AdditionResult;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common", Order=5)]
    [System.Xml.Serialization.XmlElement(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
    public decimal SubtractionResult;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common", Order=6)]
    [System.Xml.Serialization.XmlElement(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
    public System.DateTime SystemDateTime;
    
    public CheckInteroperabilityResponse() {
    }

    public CheckInteroperabilityResponse(
        www.swissdec.ch.schema.common._20200220.Common1.UserAgentType UserAgent, 
        bool UmlautStringIsCorrect, 
        bool FirstOperandIsCorrect, 
        string UmlautString, 
        decimal AdditionResult, 
        decimal SubtractionResult, 
        System.DateTime SystemDateTime)
    {
        this.UserAgent = UserAgent;
        this.UmlautStringIsCorrect = UmlautStringIsCorrect;
        this.FirstOperandIsCorrect = FirstOperandIsCorrect;
        this.UmlautString = UmlautString;
        this.AdditionResult = AdditionResult;
        this.SubtractionResult = SubtractionResult;
        this.SystemDateTime = SystemDateTime;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
public class SalaryDeclarationPortClient : System.ServiceModel.ClientBase<SalaryDeclarationPort>, SalaryDeclarationPort {
    public SalaryDeclarationPortClient() {
    }
    
    public SalaryDeclarationPortClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    DeclareSalaryResponse SalaryDeclarationPort.DeclareSalary(DeclareSalaryRequest request) {
        return base.Channel.DeclareSalary(request);
    }


    public ResponseContextType DeclareSalary(RequestContextType RequestContext, JobType Job, SubstitutionType Substitution, SalaryDeclarationType SalaryDeclaration, out string JobKey) {
        DeclareSalaryRequest inValue = new DeclareSalaryRequest();
        inValue.RequestContext = RequestContext;
        inValue.Job = Job;
        inValue.Substitution = Substitution;
        inValue.SalaryDeclaration = SalaryDeclaration;
        DeclareSalaryResponse retVal = ((SalaryDeclarationPort)(this)).DeclareSalary(inValue);
        JobKey = retVal.JobKey;
        return retVal.ResponseContext;
    }

    public System.Threading.Tasks.Task<IxmeFen.NetElm.Service.SoapMessage> DeclareSalaryAsync(DeclareSalaryRequest request) {
        return base.Channel.DeclareSalaryAsync(request);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    GetStatusFromDeclareSalaryResponse SalaryDeclarationPort.GetStatusFromDeclareSalary(GetStatusFromDeclareSalaryRequest request) {
        return base.Channel.GetStatusFromDeclareSalary(request);
    }
    
    public ResponseContextType GetStatusFromDeclareSalary(RequestContextType RequestContext, string JobKey, out PlausibilityStateType PlausibilityState, out bool JobFinished) {
        GetStatusFromDeclareSalaryRequest inValue = new GetStatusFromDeclareSalaryRequest();
        inValue.RequestContext = RequestContext;
        inValue.JobKey = JobKey;
        GetStatusFromDeclareSalaryResponse retVal = ((SalaryDeclarationPort)(this)).GetStatusFromDeclareSalary(inValue);
        PlausibilityState = retVal.PlausibilityState;
        JobFinished = retVal.JobFinished;
        return retVal.ResponseContext;
    }
    
    public System.Threading.Tasks.Task<IxmeFen.NetElm.Service.SoapMessage> GetStatusFromDeclareSalaryAsync(GetStatusFromDeclareSalaryRequest request) {
        return base.Channel.GetStatusFromDeclareSalaryAsync(request);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    GetResultFromDeclareSalaryResponse SalaryDeclarationPort.GetResultFromDeclareSalary(GetResultFromDeclareSalaryRequest request) {
        return base.Channel.GetResultFromDeclareSalary(request);
    }
    
    public ResponseContextType GetResultFromDeclareSalary(RequestContextType RequestContext, DomainIdentificationType Domain, out SalaryResultType SalaryResult) {
        GetResultFromDeclareSalaryRequest inValue = new GetResultFromDeclareSalaryRequest();
        inValue.RequestContext = RequestContext;
        inValue.Domain = Domain;
        GetResultFromDeclareSalaryResponse retVal = ((SalaryDeclarationPort)(this)).GetResultFromDeclareSalary(inValue);
        SalaryResult = retVal.SalaryResult;
        return retVal.ResponseContext;
    }
    
    public System.Threading.Tasks.Task<IxmeFen.NetElm.Service.SoapMessage> GetResultFromDeclareSalaryAsync(GetResultFromDeclareSalaryRequest request) {
        return base.Channel.GetResultFromDeclareSalaryAsync(request);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    DeclareMonthTotalResponse SalaryDeclarationPort.DeclareMonthTotal(DeclareMonthTotalRequest request) {
        return base.Channel.DeclareMonthTotal(request);
    }
    
    public ResponseContextType DeclareMonthTotal(RequestContextType RequestContext, JobDeclareMonthTotalType JobMonthTotal, SubstitutionType Substitution, MonthTotalDeclarationType MonthTotalDeclaration, out string JobKey) {
        DeclareMonthTotalRequest inValue = new DeclareMonthTotalRequest();
        inValue.RequestContext = RequestContext;
        inValue.JobMonthTotal = JobMonthTotal;
        inValue.Substitution = Substitution;
        inValue.MonthTotalDeclaration = MonthTotalDeclaration;
        DeclareMonthTotalResponse retVal = ((SalaryDeclarationPort)(this)).DeclareMonthTotal(inValue);
        JobKey = retVal.JobKey;
        return retVal.ResponseContext;
    }
    
    public System.Threading.Tasks.Task<IxmeFen.NetElm.Service.SoapMessage> DeclareMonthTotalAsync(DeclareMonthTotalRequest request) {
        return base.Channel.DeclareMonthTotalAsync(request);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    GetStatusFromDeclareMonthTotalResponse SalaryDeclarationPort.GetStatusFromDeclareMonthTotal(GetStatusFromDeclareMonthTotalRequest request) {
        return base.Channel.GetStatusFromDeclareMonthTotal(request);
    }
    
    public ResponseContextType GetStatusFromDeclareMonthTotal(RequestContextType RequestContext, string JobKey, out DeclareMonthTotalPlausibilityStateType PlausibilityStateMonthTotal, out bool JobFinished) {
        GetStatusFromDeclareMonthTotalRequest inValue = new GetStatusFromDeclareMonthTotalRequest();
        inValue.RequestContext = RequestContext;
        inValue.JobKey = JobKey;
        GetStatusFromDeclareMonthTotalResponse retVal = ((SalaryDeclarationPort)(this)).GetStatusFromDeclareMonthTotal(inValue);
        PlausibilityStateMonthTotal = retVal.PlausibilityStateMonthTotal;
        JobFinished = retVal.JobFinished;
        return retVal.ResponseContext;
    }
    
    public System.Threading.Tasks.Task<IxmeFen.NetElm.Service.SoapMessage> GetStatusFromDeclareMonthTotalAsync(GetStatusFromDeclareMonthTotalRequest request) {
        return base.Channel.GetStatusFromDeclareMonthTotalAsync(request);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    GetResultFromDeclareMonthTotalResponse SalaryDeclarationPort.GetResultFromDeclareMonthTotal(GetResultFromDeclareMonthTotalRequest request) {
        return base.Channel.GetResultFromDeclareMonthTotal(request);
    }
    
    public ResponseContextType GetResultFromDeclareMonthTotal(RequestContextType RequestContext, DeclareMonthTotalDomainIdentificationType DomainMonthTotal, out DeclareMonthTotalSalaryResultType SalaryResultMonthTotal) {
        GetResultFromDeclareMonthTotalRequest inValue = new GetResultFromDeclareMonthTotalRequest();
        inValue.RequestContext = RequestContext;
        inValue.DomainMonthTotal = DomainMonthTotal;
        GetResultFromDeclareMonthTotalResponse retVal = ((SalaryDeclarationPort)(this)).GetResultFromDeclareMonthTotal(inValue);
        SalaryResultMonthTotal = retVal.SalaryResultMonthTotal;
        return retVal.ResponseContext;
    }
    
    public System.Threading.Tasks.Task<IxmeFen.NetElm.Service.SoapMessage> GetResultFromDeclareMonthTotalAsync(GetResultFromDeclareMonthTotalRequest request) {
        return base.Channel.GetResultFromDeclareMonthTotalAsync(request);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    GetDialogResponse SalaryDeclarationPort.GetDialog(GetDialogRequest request) {
        return base.Channel.GetDialog(request);
    }
    
    public ResponseContextType GetDialog(RequestContextType RequestContext, DomainIdentificationType Domain, out DialogType Dialog) {
        GetDialogRequest inValue = new GetDialogRequest();
        inValue.RequestContext = RequestContext;
        inValue.Domain = Domain;
        GetDialogResponse retVal = ((SalaryDeclarationPort)(this)).GetDialog(inValue);
        Dialog = retVal.Dialog;
        return retVal.ResponseContext;
    }

    public System.Threading.Tasks.Task<IxmeFen.NetElm.Service.SoapMessage> GetDialogAsync(GetDialogRequest request) {
        return base.Channel.GetDialogAsync(request);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    ReplyDialogResponse SalaryDeclarationPort.ReplyDialog(ReplyDialogRequest request) {
        return base.Channel.ReplyDialog(request);
    }
    
    public ResponseContextType ReplyDialog(RequestContextType RequestContext, DomainIdentificationType Domain, DialogMessageType[] DialogMessages, out DialogType Dialog) {
        ReplyDialogRequest inValue = new ReplyDialogRequest();
        inValue.RequestContext = RequestContext;
        inValue.Domain = Domain;
        inValue.DialogMessages = DialogMessages;
        ReplyDialogResponse retVal = ((SalaryDeclarationPort)(this)).ReplyDialog(inValue);
        Dialog = retVal.Dialog;
        return retVal.ResponseContext;
    }

    public System.Threading.Tasks.Task<IxmeFen.NetElm.Service.SoapMessage> ReplyDialogAsync(ReplyDialogRequest request) {
        return base.Channel.ReplyDialogAsync(request);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    PingResponse SalaryDeclarationPort.Ping(PingRequest request) {
        return base.Channel.Ping(request);
    }
    
    public void Ping(ref UserAgentType UserAgent, ref System.DateTime SystemDateTime, string MonitoringID) {
        PingRequest inValue = new PingRequest();
        inValue.UserAgent = UserAgent;
        inValue.SystemDateTime = SystemDateTime;
        inValue.MonitoringID = MonitoringID;
        PingResponse retVal = ((SalaryDeclarationPort)(this)).Ping(inValue);
        UserAgent = retVal.UserAgent;
        SystemDateTime = retVal.SystemDateTime;
    }

    public System.Threading.Tasks.Task<IxmeFen.NetElm.Service.SoapMessage> PingAsync(PingRequest request) {
        return base.Channel.PingAsync(request);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    CheckInteroperabilityResponse SalaryDeclarationPort.CheckInteroperability(CheckInteroperabilityRequest request) {
        return base.Channel.CheckInteroperability(request);
    }
    
    public bool CheckInteroperability(ref UserAgentType UserAgent, ref string UmlautString, decimal FirstOperand, decimal SecondOperand, ref System.DateTime SystemDateTime, string MonitoringID, out bool FirstOperandIsCorrect, out decimal AdditionResult, out decimal SubtractionResult) {
        CheckInteroperabilityRequest inValue = new CheckInteroperabilityRequest();
        inValue.UserAgent = UserAgent;
        inValue.UmlautString = UmlautString;
        inValue.FirstOperand = FirstOperand;
        inValue.SecondOperand = SecondOperand;
        inValue.SystemDateTime = SystemDateTime;
        inValue.MonitoringID = MonitoringID;
        CheckInteroperabilityResponse retVal = ((SalaryDeclarationPort)(this)).CheckInteroperability(inValue);
        UserAgent = retVal.UserAgent;
        FirstOperandIsCorrect = retVal.FirstOperandIsCorrect;
        UmlautString = retVal.UmlautString;
        AdditionResult = retVal.AdditionResult;
        SubtractionResult = retVal.SubtractionResult;
        SystemDateTime = retVal.SystemDateTime;
        return retVal.UmlautStringIsCorrect;
    }

    public System.Threading.Tasks.Task<IxmeFen.NetElm.Service.SoapMessage> CheckInteroperabilityAsync(CheckInteroperabilityRequest request) {
        return base.Channel.CheckInteroperabilityAsync(request);
    }
}
