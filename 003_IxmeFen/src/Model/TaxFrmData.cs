/*
 * Defines a stored tax-form record made of a form year and four nullable byte-array payloads. Each
 * field's storage id and value type come from its ObjMember attribute. Every property setter
 * passes its field id and backing field by reference to the base class's SetObjPropValue. The
 * byte-array constructor fills the fields from an encoded record through ReadBtonTag.
 */
namespace IxmeFen.Model;

using static TaxFrmData;

[RawStore(ERawStore.TAX, EObjEnum.TaxFrmData, IsCatalog = false, RawBlockSize = 0x4000)]
public class TaxFrmData : ObjData<TaxFrmData> {

    /// <summary>
    /// Members after LastDefault count up from 31, so fldFRMYEAR is 32 and fldPDFDATA is 36.
    /// </summary>
    public enum EField { LastDefault = 31, fldFRMYEAR, fldFRMDATA, fldFRMTREE, fldTSKLIST, fldPDFDATA }
    public enum ERelation { None = 0 }

    /// <summary>
    /// The year is stored as an Int16 value, while its property attribute declares Int4 display.
    /// </summary>
    [ObjMember(EField.fldFRMYEAR, EBtonSegment.Value, EBtonValue.Int16)]
    private ETaxFormYear m_fldFRMYEAR = default;

    [ObjMember(EField.fldFRMDATA, EBtonSegment.Value, EBtonValue.Bytes)]
    private byte[]? m_fldFRMDATA = default;

    [ObjMember(EField.fldFRMTREE, EBtonSegment.Value, EBtonValue.Bytes)]
    private byte[]? m_fldFRMTREE = default;

    [ObjMember(EField.fldTSKLIST, EBtonSegment.Value, EBtonValue.Bytes)]
    private byte[]? m_fldTSKLIST = default;

    [ObjMember(EField.fldPDFDATA, EBtonSegment.Value, EBtonValue.Bytes)]
    private byte[]? m_fldPDFDATA = default;

    static TaxFrmData() { }


    public TaxFrmData() { }
    /// <summary>
    /// The parameterless constructor instead leaves every array null and the year at its default.
    /// </summary>
    public TaxFrmData(byte[] rawBytes) =>
        ReadBtonTag(rawBytes);

    [ObjProperty(EField.fldFRMYEAR, EObjFldDisplay.Int4)]
    public ETaxFormYear fldFRMYEAR {
        get => m_fldFRMYEAR;
        // Passing the field by ref lets the base method do the assignment.
        set => base.SetObjPropValue(EField.fldFRMYEAR, ref m_fldFRMYEAR, value); }

    [ObjProperty(EField.fldFRMDATA)]
    public byte[]? fldFRMDATA {
        get => m_fldFRMDATA;
        set => base.SetObjPropValue(EField.fldFRMDATA, ref m_fldFRMDATA, value); }

    [ObjProperty(EField.fldFRMTREE)]
    public byte[]? fldFRMTREE {
        get => m_fldFRMTREE;
        set => base.SetObjPropValue(EField.fldFRMTREE, ref m_fldFRMTREE, value); }

    [ObjProperty(EField.fldTSKLIST)]
    public byte[]? fldTSKLIST {
        get => m_fldTSKLIST;
        set => base.SetObjPropValue(EField.fldTSKLIST, ref m_fldTSKLIST, value); }

    [ObjProperty(EField.fldPDFDATA)]
    public byte[]? fldPDFDATA {
        get => m_fldPDFDATA;
        set => base.SetObjPropValue(EField.fldPDFDATA, ref m_fldPDFDATA, value); }
}
