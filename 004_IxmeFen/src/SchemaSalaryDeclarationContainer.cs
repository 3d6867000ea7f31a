// Schema types of the salary declaration service (namespace SalaryDeclarationContainer) that the
// part's classes and the messaging view (013) name but that are not in the part. Written from their
// callers: only the members the code reads or sets, and the addressees a month total must carry to
// the receiver; an element the class does not name is skipped when a message is read.

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
public class RequestContextType {
    /// <summary>
    /// The element is read and written in the common namespace given here, not in this type's own
    /// namespace, so a UserAgent in the container namespace is not bound and the field stays null.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
    public UserAgentType UserAgent;

    /// <summary>
    /// Null leaves the CompanyName element out when writing; when reading, an absent element also
    /// leaves it null.
    /// </summary>
    public CompanyNameType CompanyName;

    public string RequestID;

    /// <summary>
    /// The XmlSerializer writes a DateTime as an xs:dateTime with its time part, and being a value
    /// type it is always written, as DateTime.MinValue if nothing was set.
    /// </summary>
    public System.DateTime TransmissionDate;

    public LanguageCodeType LanguageCode;

    /// <summary>
    /// Both IDs are plain strings: nothing here checks their format, and null omits the element.
    /// </summary>
    public string MonitoringID;
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
public class CompanyNameType {
    /// <summary>
    /// The hyphenated schema name cannot be a C# identifier, so the attribute maps the element to
    /// HRRCName; renaming the field leaves the XML unchanged.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("HR-RC-Name")]
    public string HRRCName;
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
public class ResponseContextType {
    public string DeclarationID;
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
public class DomainIdentificationType {
    public string JobKey;
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
public class PlausibilityStateType {
    /// <summary>
    /// A schema choice with only the PlausibleNotifications branch mapped: after reading, Item is
    /// null or a PlausibleNotificationsType, and setting another type makes serializing throw,
    /// because the serializer finds no element name for it.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("PlausibleNotifications", typeof(PlausibleNotificationsType))]
    public object Item;
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
public class DeclareMonthTotalPlausibilityStateType {
    /// <summary>
    /// Same one-branch choice as PlausibilityStateType.Item, but for the month total answer;
    /// callers must cast Item before reading the notifications.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("PlausibleNotifications", typeof(PlausibleNotificationsType))]
    public object Item;
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
public class PlausibleNotificationsType {
    /// <summary>
    /// XmlArray wraps the list in a Warning element with one Notification child per entry in the
    /// common namespace; null leaves the wrapper out, an empty array writes an empty Warning, and
    /// IsNullable=false skips null entries.
    /// </summary>
    [System.Xml.Serialization.XmlArrayAttribute()]
    [System.Xml.Serialization.XmlArrayItemAttribute("Notification", Namespace="http://www.swissdec.ch/schema/common/20200220/Common", IsNullable=false)]
    public NotificationType[] Warning;

    /// <summary>
    /// Info has the same wrapped shape as Warning, so the two lists are told apart only by their
    /// wrapper element.
    /// </summary>
    [System.Xml.Serialization.XmlArrayAttribute()]
    [System.Xml.Serialization.XmlArrayItemAttribute("Notification", Namespace="http://www.swissdec.ch/schema/common/20200220/Common", IsNullable=false)]
    public NotificationType[] Info;

    public JobStateType JobState;
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
public class JobStateType {
    /// <summary>
    /// XmlElement on an array gives repeated AHV-AVS elements with no wrapper; with none present
    /// the array stays null, not empty, so readers must check for null.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("AHV-AVS")]
    public WorkingStateMultiType[] AHVAVS;

    [System.Xml.Serialization.XmlElementAttribute("FAK-CAF")]
    public WorkingStateMultiType[] FAKCAF;

    [System.Xml.Serialization.XmlElementAttribute("UVG-LAA")]
    public WorkingStateMultiType[] UVGLAA;

    [System.Xml.Serialization.XmlElementAttribute("UVGZ-LAAC")]
    public WorkingStateMultiType[] UVGZLAAC;

    [System.Xml.Serialization.XmlElementAttribute("KTG-AMC")]
    public WorkingStateMultiType[] KTGAMC;

    [System.Xml.Serialization.XmlElementAttribute("BVG-LPP")]
    public WorkingStateMultiType[] BVGLPP;
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
public class WorkingStateMultiType {
    /// <summary>
    /// DataYear and DataMonth are flat repeated elements in the container namespace, each null when
    /// the message has none.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("DataYear")]
    public DataYearType[] DataYear;

    [System.Xml.Serialization.XmlElementAttribute("DataMonth")]
    public DataMonthType[] DataMonth;
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
public class DataYearType {
    /// <summary>
    /// Year and NbBill are ints: an absent element leaves 0, and both are always written, even when
    /// 0.
    /// </summary>
    public int Year;

    public int NbBill;

    /// <summary>
    /// Notification entries are read as repeated elements of the common namespace, with no wrapper,
    /// unlike the Warning and Info lists.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("Notification", Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
    public NotificationType[] Notification;
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
public class DataMonthType {
    public NotificationDataType NotificationData;

    [System.Xml.Serialization.XmlElementAttribute("Notification", Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
    public NotificationType[] Notification;
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
public class NotificationDataType {
    /// <summary>
    /// An int, so a missing MonthNr reads as 0, which is not a month; a caller that reads it cannot
    /// tell a missing value from a sent 0.
    /// </summary>
    public int MonthNr;
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
public class SalaryResultType {
    /// <summary>
    /// The element name follows the runtime type of Item: a BVGLPPSuccessType is written as
    /// BVG-LPP-Success and a BVGLPPProcessingType as BVG-LPP-Processing, and reading does the
    /// reverse.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("BVG-LPP-Success", typeof(BVGLPPSuccessType))]
    [System.Xml.Serialization.XmlElementAttribute("BVG-LPP-Processing", typeof(BVGLPPProcessingType))]
    public ResultStateBaseType Item;
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
public class ResultStateBaseType : object, System.ComponentModel.INotifyPropertyChanged {
    /// <summary>
    /// Subscribers are notified only through RaisePropertyChanged, which the subclasses call with
    /// the name of the changed member.
    /// </summary>
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName) {
        // The handler is copied to a local first, so a subscriber removed by another thread
        // between the null check and the call cannot cause a NullReferenceException.
        System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if ((propertyChanged != null)) {
            propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}

/// <summary>
/// TypeName keeps the schema's hyphenated type name, which xsi:type values in messages refer to.
/// </summary>
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(TypeName="KTG-AMC-ProcessingType", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
public class KTGAMCProcessingType : KTGAMCMinimalResultStateType {
}

/// <summary>
/// With no members, reading fills nothing, since every child element is skipped, and writing gives
/// an empty element.
/// </summary>
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
public class ControlsMultiType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
public class ControlsType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
public class DeclareMonthTotalDomainIdentificationType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
public class DeclareMonthTotalSalaryResultType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
public class DialogType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
public class JobDeclareMonthTotalType {
    /// <summary>
    /// One AddresseeType, not an array, so this type can carry only a single Addressees element,
    /// the one a month total needs.
    /// </summary>
    public AddresseeType Addressees;
}

/// <summary>
/// Empty like the types above: the content of a user notification is dropped when it is read.
/// </summary>
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationContainer")]
public class UserNotificationType {
}
