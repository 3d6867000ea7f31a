// Schema types of the salary declaration (namespace Common) that the part's classes
// name but that are not in the part. Written from their callers: only the members the code reads
// or sets, and the periods a declaration must carry to the receiver (its job status is computed
// from them); an element the class does not name is skipped when a message is read.

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
public class AddressType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
public class CantonAddressType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
public class CantonAndEXType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
public class CivilStatusAndDateType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
public class DialogMessageType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
public class Location2Type {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
public class Location3Type {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
public class ResidenceCategoryType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
public class SexType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
public class SocialInsuranceIdentificationType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
public class TimePeriodType {
    [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
    public System.DateTime from;

    [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
    public System.DateTime until;
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
public class WeeklyHoursAndLessonsType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
public class WorkTypeWorkingTime {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common")]
public enum LanguageCodeType {
    de,
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/common/20200220/Common", IncludeInSchema=false)]
public enum ItemChoiceType1 {
    WeeklyHours,
    WeeklyHoursAndLessons,
    WeeklyLessons,
}
