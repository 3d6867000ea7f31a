[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetStatusFromDeclareSalaryResponse", WrapperNamespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes", IsWrapped=true)]
[System.Xml.Serialization.XmlRoot("GetStatusFromDeclareSalaryResponse", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes", IsNullable=false)]
public class GetStatusFromDeclareSalaryResponse {
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
    public ResponseContextType ResponseContext;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=1)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
    public PlausibilityStateType PlausibilityState;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=2)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
    public bool JobFinished;

    public GetStatusFromDeclareSalaryResponse() {
    }

    public GetStatusFromDeclareSalaryResponse(ResponseContextType ResponseContext, PlausibilityStateType PlausibilityState, bool JobFinished) {
        this.ResponseContext = ResponseContext;
        this.PlausibilityState = PlausibilityState;
        this.JobFinished = JobFinished;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetResultFromDeclareSalary", WrapperNamespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes", IsWrapped=true)]
[System.Xml.Serialization.XmlRoot("GetResultFromDeclareSalary", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes")]
public class GetResultFromDeclareSalaryRequest {
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
    public RequestContextType RequestContext;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=1)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
    public DomainIdentificationType Domain;

    public GetResultFromDeclareSalaryRequest() {
    }

    public GetResultFromDeclareSalaryRequest(RequestContextType RequestContext, DomainIdentificationType Domain) {
        this.RequestContext = RequestContext;
        this.Domain = Domain;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetResultFromDeclareSalaryResponse", WrapperNamespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes", IsWrapped=true)]
[System.Xml.Serialization.XmlRoot("GetResultFromDeclareSalaryResponse", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes", IsNullable=false)]
public class GetResultFromDeclareSalaryResponse {
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
    public ResponseContextType ResponseContext;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=1)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
    public SalaryResultType SalaryResult;

    public GetResultFromDeclareSalaryResponse() {
    }

    public GetResultFromDeclareSalaryResponse(ResponseContextType ResponseContext, SalaryResultType SalaryResult) {
        this.ResponseContext = ResponseContext;
        this.SalaryResult = SalaryResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="DeclareMonthTotal", WrapperNamespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes", IsWrapped=true)]
[System.Xml.Serialization.XmlRoot("DeclareMonthTotal", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes")]
public class DeclareMonthTotalRequest {
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
    public RequestContextType RequestContext;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=1)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
    public JobDeclareMonthTotalType JobMonthTotal;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=2)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
    public SubstitutionType Substitution;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=3)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
    public MonthTotalDeclarationType MonthTotalDeclaration;

    public DeclareMonthTotalRequest() {
    }

    public DeclareMonthTotalRequest(RequestContextType RequestContext, JobDeclareMonthTotalType JobMonthTotal, SubstitutionType Substitution, MonthTotalDeclarationType MonthTotalDeclaration) {
        this.RequestContext = RequestContext;
        this.JobMonthTotal = JobMonthTotal;
        this.Substitution = Substitution;
        this.MonthTotalDeclaration = MonthTotalDeclaration;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="DeclareMonthTotalResponse", WrapperNamespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes", IsWrapped=true)]
[System.Xml.Serialization.XmlRoot("DeclareMonthTotalResponse", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes", IsNullable=false)]
public class DeclareMonthTotalResponse {
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
    public ResponseContextType ResponseContext;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=1)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
    public string JobKey;

    public DeclareMonthTotalResponse() {
    }

    public DeclareMonthTotalResponse(ResponseContextType ResponseContext, string JobKey) {
        this.ResponseContext = ResponseContext;
        this.JobKey = JobKey;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetStatusFromDeclareMonthTotal", WrapperNamespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes", IsWrapped=true)]
[System.Xml.Serialization.XmlRoot("GetStatusFromDeclareMonthTotal", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes")]
public class GetStatusFromDeclareMonthTotalRequest {
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
    public RequestContextType RequestContext;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=1)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
    public string JobKey;

    public GetStatusFromDeclareMonthTotalRequest() {
    }

    public GetStatusFromDeclareMonthTotalRequest(RequestContextType RequestContext, string JobKey) {
        this.RequestContext = RequestContext;
        this.JobKey = JobKey;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetStatusFromDeclareMonthTotalResponse", WrapperNamespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes", IsWrapped=true)]
[System.Xml.Serialization.XmlRoot("GetStatusFromDeclareMonthTotalResponse", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes", IsNullable=false)]
public class GetStatusFromDeclareMonthTotalResponse {
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
    public ResponseContextType ResponseContext;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=1)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
    public DeclareMonthTotalPlausibilityStateType PlausibilityStateMonthTotal;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=2)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
    public bool JobFinished;

    public GetStatusFromDeclareMonthTotalResponse() {
    }

    public GetStatusFromDeclareMonthTotalResponse(ResponseContextType ResponseContext, DeclareMonthTotalPlausibilityStateType PlausibilityStateMonthTotal, bool JobFinished) {
        this.ResponseContext = ResponseContext;
        this.PlausibilityStateMonthTotal = PlausibilityStateMonthTotal;
        this.JobFinished = JobFinished;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetResultFromDeclareMonthTotal", WrapperNamespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes", IsWrapped=true)]
[System.Xml.Serialization.XmlRoot("GetResultFromDeclareMonthTotal", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes")]
public class GetResultFromDeclareMonthTotalRequest {
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
    public RequestContextType RequestContext;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=1)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
    public DeclareMonthTotalDomainIdentificationType DomainMonthTotal;

    public GetResultFromDeclareMonthTotalRequest() {
    }

    public GetResultFromDeclareMonthTotalRequest(RequestContextType RequestContext, DeclareMonthTotalDomainIdentificationType DomainMonthTotal) {
        this.RequestContext = RequestContext;
        this.DomainMonthTotal = DomainMonthTotal;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetResultFromDeclareMonthTotalResponse", WrapperNamespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes", IsWrapped=true)]
[System.Xml.Serialization.XmlRoot("GetResultFromDeclareMonthTotalResponse", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes", IsNullable=false)]
public class GetResultFromDeclareMonthTotalResponse {
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
    public ResponseContextType ResponseContext;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=1)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
    public DeclareMonthTotalSalaryResultType SalaryResultMonthTotal;

    public GetResultFromDeclareMonthTotalResponse() {
    }

    public GetResultFromDeclareMonthTotalResponse(ResponseContextType ResponseContext, DeclareMonthTotalSalaryResultType SalaryResultMonthTotal) {
        this.ResponseContext = ResponseContext;
        this.SalaryResultMonthTotal = SalaryResultMonthTotal;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetDialog", WrapperNamespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes", IsWrapped=true)]
[System.Xml.Serialization.XmlRoot("GetDialog", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes")]
public class GetDialogRequest {
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
    public RequestContextType RequestContext;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=1)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
    public DomainIdentificationType Domain;

    public GetDialogRequest() {
    }

    public GetDialogRequest(RequestContextType RequestContext, DomainIdentificationType Domain) {
        this.RequestContext = RequestContext;
        this.Domain = Domain;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetDialogResponse", WrapperNamespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes", IsWrapped=true)]
[System.Xml.Serialization.XmlRoot("GetDialogResponse", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes", IsNullable=false)]
public class GetDialogResponse {
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
    public ResponseContextType ResponseContext;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=1)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
    public DialogType Dialog;

    public GetDialogResponse() {
    }

    public GetDialogResponse(ResponseContextType ResponseContext, DialogType Dialog) {
        this.ResponseContext = ResponseContext;
        this.Dialog = Dialog;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="ReplyDialog", WrapperNamespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes", IsWrapped=true)]
[System.Xml.Serialization.XmlRoot("ReplyDialog", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes")]
public class ReplyDialogRequest {
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
    public RequestContextType RequestContext;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=1)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
    public DomainIdentificationType Domain;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=2)]
    [System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
    [System.Xml.Serialization.XmlArrayItemAttribute("DialogMessage", Namespace="http://www.swissdec.ch/schema/common/20200220/Common", IsNullable=false)]
    public DialogMessageType[] DialogMessages;

    public ReplyDialogRequest() {
    }

    public ReplyDialogRequest(RequestContextType RequestContext, DomainIdentificationType Domain, DialogMessageType[] DialogMessages) {
        this.RequestContext = RequestContext;
        this.Domain = Domain;
        this.DialogMessages = DialogMessages;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="ReplyDialogResponse", WrapperNamespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes", IsWrapped=true)]
[System.Xml.Serialization.XmlRoot("ReplyDialogResponse", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes", IsNullable=false)]
public class ReplyDialogResponse {
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
    public ResponseContextType ResponseContext;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer", Order=1)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
    public DialogType Dialog;

    public ReplyDialogResponse() {
    }

    public ReplyDialogResponse(ResponseContextType ResponseContext, DialogType Dialog) {
        this.ResponseContext = ResponseContext;
        this.Dialog = Dialog;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="Ping", WrapperNamespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes", IsWrapped=true)]
[System.Xml.Serialization.XmlRoot("Ping", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes")]
public class PingRequest {
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
    public UserAgentType UserAgent;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common", Order=1)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
    public System.DateTime SystemDateTime;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common", Order=2)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
    public string MonitoringID;

    public PingRequest() {
    }

    public PingRequest(UserAgentType UserAgent, System.DateTime SystemDateTime, string MonitoringID) {
        this.UserAgent = UserAgent;
        this.SystemDateTime = SystemDateTime;
        this.MonitoringID = MonitoringID;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="PingResponse", WrapperNamespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes", IsWrapped=true)]
[System.Xml.Serialization.XmlRoot("PingResponse", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes", IsNullable=false)]
public class PingResponse {
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
    public UserAgentType UserAgent;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common", Order=1)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
    public System.DateTime SystemDateTime;

    public PingResponse() {
    }

    public PingResponse(UserAgentType UserAgent, System.DateTime SystemDateTime) {
        this.UserAgent = UserAgent;
        this.SystemDateTime = SystemDateTime;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="CheckInteroperability", WrapperNamespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes", IsWrapped=true)]
[System.Xml.Serialization.XmlRoot("CheckInteroperability", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes")]
public class CheckInteroperabilityRequest {
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
    public UserAgentType UserAgent;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common", Order=1)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
    public string UmlautString;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common", Order=2)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
    public decimal FirstOperand;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common", Order=3)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
    public decimal SecondOperand;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common", Order=4)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
    public System.DateTime SystemDateTime;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common", Order=5)]
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
    public string MonitoringID;

    public CheckInteroperabilityRequest() {
    }

    public CheckInteroperabilityRequest(UserAgentType UserAgent, string UmlautString, decimal FirstOperand, decimal SecondOperand, System.DateTime SystemDateTime, string MonitoringID) {
        this.UserAgent = UserAgent;
        this.UmlautString = UmlautString;
        this.FirstOperand = FirstOperand;
        this.SecondOperand = SecondOperand;
        this.SystemDateTime = SystemDateTime;
        this.MonitoringID = MonitoringID;
    }
}
