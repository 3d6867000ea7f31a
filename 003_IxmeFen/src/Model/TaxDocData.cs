/*
 * Holds, for one stored record in the TAX raw store, six values for each of twenty-one document
 * slots: three MISSING, nine LETTER, three INVEXCL, three INVINCL and three REMINDER. Each slot
 * has an output setting, a timestamp, a tax-form year and three text values. Every value lives in
 * a private field tagged with ObjMember, which gives its EField id and the Bton value kind it is
 * stored as. A public property tagged with ObjProperty carries the same id; it reads the field
 * directly and writes through the inherited SetObjPropValue. An instance is either built empty or
 * filled from raw bytes by the inherited ReadBtonTag.
 */
using System;
using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;

namespace IxmeFen.Model {
    /// <summary>
    /// Tax Document Data
    /// </summary>
    [RawStore(ERawStore.TAX, EObjEnum.TaxDocData, false, RawBlockSize = 1024, IsCatalog = false)]
    public class TaxDocData : ObjData<TaxDocData> {
        //Support Classes

        public enum EField {
            /// <summary>
            /// Fixes the numbering base: no member below has an explicit value, so
            /// fldMISSING1_OUTPUT becomes 32 and each later member is one more than the member
            /// before it.
            /// </summary>
            LastDefault = 31,
            /// <summary>
            /// Slots come in runs of six in the same order, OUTPUT, STAMP, TAXYEAR, XAMLNAT,
            /// XAMLLEG, DOCINFO. The n-th slot therefore starts at 32 + 6 × (n − 1), and MISSING1
            /// spans 32 to 37.
            /// </summary>
            fldMISSING1_OUTPUT,
            fldMISSING1_STAMP,
            fldMISSING1_TAXYEAR,
            fldMISSING1_XAMLNAT,
            fldMISSING1_XAMLLEG,
            fldMISSING1_DOCINFO,
            /// <summary>
            /// MISSING2 run, ids 38 to 43. Inserting a member anywhere above would shift these and
            /// every later id by one.
            /// </summary>
            fldMISSING2_OUTPUT,
            fldMISSING2_STAMP,
            fldMISSING2_TAXYEAR,
            fldMISSING2_XAMLNAT,
            fldMISSING2_XAMLLEG,
            fldMISSING2_DOCINFO,
            /// <summary>
            /// MISSING3 run, ids 44 to 49.
            /// </summary>
            fldMISSING3_OUTPUT,
            fldMISSING3_STAMP,
            fldMISSING3_TAXYEAR,
            fldMISSING3_XAMLNAT,
            fldMISSING3_XAMLLEG,
            fldMISSING3_DOCINFO,
            /// <summary>
            /// LETTER1 run, ids 50 to 55; it is the fourth slot, so 32 + 6 × 3 = 50.
            /// </summary>
            fldLETTER1_OUTPUT,
            fldLETTER1_STAMP,
            fldLETTER1_TAXYEAR,
            fldLETTER1_XAMLNAT,
            fldLETTER1_XAMLLEG,
            fldLETTER1_DOCINFO,
            /// <summary>
            /// LETTER2 run, ids 56 to 61.
            /// </summary>
            fldLETTER2_OUTPUT,
            fldLETTER2_STAMP,
            fldLETTER2_TAXYEAR,
            fldLETTER2_XAMLNAT,
            fldLETTER2_XAMLLEG,
            fldLETTER2_DOCINFO,
            /// <summary>
            /// LETTER3 run, ids 62 to 67.
            /// </summary>
            fldLETTER3_OUTPUT,
            fldLETTER3_STAMP,
            fldLETTER3_TAXYEAR,
            fldLETTER3_XAMLNAT,
            fldLETTER3_XAMLLEG,
            fldLETTER3_DOCINFO,
            /// <summary>
            /// LETTER4 run, ids 68 to 73.
            /// </summary>
            fldLETTER4_OUTPUT,
            fldLETTER4_STAMP,
            fldLETTER4_TAXYEAR,
            fldLETTER4_XAMLNAT,
            fldLETTER4_XAMLLEG,
            fldLETTER4_DOCINFO,
            /// <summary>
            /// LETTER5 run, ids 74 to 79.
            /// </summary>
            fldLETTER5_OUTPUT,
            fldLETTER5_STAMP,
            fldLETTER5_TAXYEAR,
            fldLETTER5_XAMLNAT,
            fldLETTER5_XAMLLEG,
            fldLETTER5_DOCINFO,
            /// <summary>
            /// LETTER6 run, ids 80 to 85.
            /// </summary>
            fldLETTER6_OUTPUT,
            fldLETTER6_STAMP,
            fldLETTER6_TAXYEAR,
            fldLETTER6_XAMLNAT,
            fldLETTER6_XAMLLEG,
            fldLETTER6_DOCINFO,
            /// <summary>
            /// LETTER7 run, ids 86 to 91.
            /// </summary>
            fldLETTER7_OUTPUT,
            fldLETTER7_STAMP,
            fldLETTER7_TAXYEAR,
            fldLETTER7_XAMLNAT,
            fldLETTER7_XAMLLEG,
            fldLETTER7_DOCINFO,
            /// <summary>
            /// LETTER8 run, ids 92 to 97.
            /// </summary>
            fldLETTER8_OUTPUT,
            fldLETTER8_STAMP,
            fldLETTER8_TAXYEAR,
            fldLETTER8_XAMLNAT,
            fldLETTER8_XAMLLEG,
            fldLETTER8_DOCINFO,
            /// <summary>
            /// LETTER9 run, ids 98 to 103; this is the last of the nine LETTER slots.
            /// </summary>
            fldLETTER9_OUTPUT,
            fldLETTER9_STAMP,
            fldLETTER9_TAXYEAR,
            fldLETTER9_XAMLNAT,
            fldLETTER9_XAMLLEG,
            fldLETTER9_DOCINFO,
            /// <summary>
            /// INVEXCL1 run, ids 104 to 109; it is the thirteenth slot, so 32 + 6 × 12 = 104.
            /// </summary>
            fldINVEXCL1_OUTPUT,
            fldINVEXCL1_STAMP,
            fldINVEXCL1_TAXYEAR,
            fldINVEXCL1_XAMLNAT,
            fldINVEXCL1_XAMLLEG,
            fldINVEXCL1_DOCINFO,
            /// <summary>
            /// INVEXCL2 run, ids 110 to 115.
            /// </summary>
            fldINVEXCL2_OUTPUT,
            fldINVEXCL2_STAMP,
            fldINVEXCL2_TAXYEAR,
            fldINVEXCL2_XAMLNAT,
            fldINVEXCL2_XAMLLEG,
            fldINVEXCL2_DOCINFO,
            /// <summary>
            /// INVEXCL3 run, ids 116 to 121.
            /// </summary>
            fldINVEXCL3_OUTPUT,
            fldINVEXCL3_STAMP,
            fldINVEXCL3_TAXYEAR,
            fldINVEXCL3_XAMLNAT,
            fldINVEXCL3_XAMLLEG,
            fldINVEXCL3_DOCINFO,
            /// <summary>
            /// INVINCL1 run, ids 122 to 127.
            /// </summary>
            fldINVINCL1_OUTPUT,
            fldINVINCL1_STAMP,
            fldINVINCL1_TAXYEAR,
            fldINVINCL1_XAMLNAT,
            fldINVINCL1_XAMLLEG,
            fldINVINCL1_DOCINFO,
            /// <summary>
            /// INVINCL2 run, ids 128 to 133.
            /// </summary>
            fldINVINCL2_OUTPUT,
            fldINVINCL2_STAMP,
            fldINVINCL2_TAXYEAR,
            fldINVINCL2_XAMLNAT,
            fldINVINCL2_XAMLLEG,
            fldINVINCL2_DOCINFO,
            /// <summary>
            /// INVINCL3 run, ids 134 to 139.
            /// </summary>
            fldINVINCL3_OUTPUT,
            fldINVINCL3_STAMP,
            fldINVINCL3_TAXYEAR,
            fldINVINCL3_XAMLNAT,
            fldINVINCL3_XAMLLEG,
            fldINVINCL3_DOCINFO,
            /// <summary>
            /// REMINDER1 run, ids 140 to 145.
            /// </summary>
            fldREMINDER1_OUTPUT,
            fldREMINDER1_STAMP,
            fldREMINDER1_TAXYEAR,
            fldREMINDER1_XAMLNAT,
            fldREMINDER1_XAMLLEG,
            fldREMINDER1_DOCINFO,
            /// <summary>
            /// REMINDER2 run, ids 146 to 151.
            /// </summary>
            fldREMINDER2_OUTPUT,
            fldREMINDER2_STAMP,
            fldREMINDER2_TAXYEAR,
            fldREMINDER2_XAMLNAT,
            fldREMINDER2_XAMLLEG,
            fldREMINDER2_DOCINFO,
            /// <summary>
            /// REMINDER3 run, the twenty-first slot, starting at 32 + 6 × 20 = 152.
            /// </summary>
            fldREMINDER3_OUTPUT,
            fldREMINDER3_STAMP,
            fldREMINDER3_TAXYEAR,
            fldREMINDER3_DOCXAML,
            fldREMINDER3_XAMLNAT,
            fldREMINDER3_XAMLLEG,
            /// <summary>
            /// At 158 this is the highest id. A member appended after it takes 159 and leaves every
            /// existing value where it is.
            /// </summary>
            fldREMINDER3_DOCINFO,
        }

        /// <summary>
        /// Has the single member None, with value 0.
        /// </summary>
        public enum ERelation {
            None,
        }

        //Constructors

        public TaxDocData() { }
        /// <summary>
        /// Fills the fields from a serialized buffer through the inherited ReadBtonTag. The
        /// parameterless constructor instead leaves every enum field at 0 and every nullable field
        /// at null.
        /// </summary>
        public TaxDocData(byte[] rawBytes) => ReadBtonTag(rawBytes);

        //Properties

        [ObjMember(EField.fldMISSING1_OUTPUT, EBtonSegment.Value, EBtonValue.Byte)]
        private EDocOutput m_fldMISSING1_OUTPUT;
        /// <summary>
        /// Pairs this public property with the backing field above through the shared id
        /// fldMISSING1_OUTPUT (32). The field is tagged as a Byte value, so EDocOutput values kept
        /// here must stay within 0 to 255. A fresh instance holds 0.
        /// </summary>
        [ObjProperty(EField.fldMISSING1_OUTPUT, EObjFldDisplay.Default)]
        public EDocOutput fldMISSING1_OUTPUT {
            // Reads the backing field directly, so a get never goes through SetObjPropValue. Every
            // property in the class follows this same get pattern.
            get => m_fldMISSING1_OUTPUT;
            // Hands the EField id and the backing field by ref, so the assignment happens inside
            // the inherited SetObjPropValue. Writing the m_ field directly would bypass whatever
            // that method does for the id. Every setter below has this shape.
            set => SetObjPropValue(EField.fldMISSING1_OUTPUT, ref m_fldMISSING1_OUTPUT, value);
        }

        /// <summary>
        /// Id 33. A nullable DateTime that is null on a fresh instance, so readers must check
        /// HasValue before using the time.
        /// </summary>
        [ObjMember(EField.fldMISSING1_STAMP, EBtonSegment.Value, EBtonValue.DateTime)]
        private DateTime? m_fldMISSING1_STAMP;
        [ObjProperty(EField.fldMISSING1_STAMP, EObjFldDisplay.Default)]
        public DateTime? fldMISSING1_STAMP {
            get => m_fldMISSING1_STAMP;
            set => SetObjPropValue(EField.fldMISSING1_STAMP, ref m_fldMISSING1_STAMP, value);
        }

        /// <summary>
        /// Id 34. ETaxFormYear is stored as Int16, so its values must fit in −32768 to 32767; the
        /// field starts at 0.
        /// </summary>
        [ObjMember(EField.fldMISSING1_TAXYEAR, EBtonSegment.Value, EBtonValue.Int16)]
        private ETaxFormYear m_fldMISSING1_TAXYEAR;
        [ObjProperty(EField.fldMISSING1_TAXYEAR, EObjFldDisplay.Default)]
        public ETaxFormYear fldMISSING1_TAXYEAR {
            get => m_fldMISSING1_TAXYEAR;
            set => SetObjPropValue(EField.fldMISSING1_TAXYEAR, ref m_fldMISSING1_TAXYEAR, value);
        }

        /// <summary>
        /// Id 35. A nullable string stored as a String value; it stays null until it is set or read
        /// from bytes.
        /// </summary>
        [ObjMember(EField.fldMISSING1_XAMLNAT, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldMISSING1_XAMLNAT;
        [ObjProperty(EField.fldMISSING1_XAMLNAT, EObjFldDisplay.Default)]
        public string? fldMISSING1_XAMLNAT {
            get => m_fldMISSING1_XAMLNAT;
            set => SetObjPropValue(EField.fldMISSING1_XAMLNAT, ref m_fldMISSING1_XAMLNAT, value);
        }

        /// <summary>
        /// Id 36. A nullable string with the same String encoding as its XAMLNAT neighbour, also
        /// null by default.
        /// </summary>
        [ObjMember(EField.fldMISSING1_XAMLLEG, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldMISSING1_XAMLLEG;
        [ObjProperty(EField.fldMISSING1_XAMLLEG, EObjFldDisplay.Default)]
        public string? fldMISSING1_XAMLLEG {
            get => m_fldMISSING1_XAMLLEG;
            set => SetObjPropValue(EField.fldMISSING1_XAMLLEG, ref m_fldMISSING1_XAMLLEG, value);
        }

        /// <summary>
        /// Id 37, the last member of the MISSING1 run. A nullable string.
        /// </summary>
        [ObjMember(EField.fldMISSING1_DOCINFO, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldMISSING1_DOCINFO;
        [ObjProperty(EField.fldMISSING1_DOCINFO, EObjFldDisplay.Default)]
        public string? fldMISSING1_DOCINFO {
            get => m_fldMISSING1_DOCINFO;
            set => SetObjPropValue(EField.fldMISSING1_DOCINFO, ref m_fldMISSING1_DOCINFO, value);
        }

        /// <summary>
        /// Id 38. A Byte-encoded EDocOutput with the same 0 to 255 limit as MISSING1's output.
        /// </summary>
        [ObjMember(EField.fldMISSING2_OUTPUT, EBtonSegment.Value, EBtonValue.Byte)]
        private EDocOutput m_fldMISSING2_OUTPUT;
        [ObjProperty(EField.fldMISSING2_OUTPUT, EObjFldDisplay.Default)]
        public EDocOutput fldMISSING2_OUTPUT {
            get => m_fldMISSING2_OUTPUT;
            set => SetObjPropValue(EField.fldMISSING2_OUTPUT, ref m_fldMISSING2_OUTPUT, value);
        }

        /// <summary>
        /// Id 39. A nullable DateTime; null means nothing has been assigned.
        /// </summary>
        [ObjMember(EField.fldMISSING2_STAMP, EBtonSegment.Value, EBtonValue.DateTime)]
        private DateTime? m_fldMISSING2_STAMP;
        [ObjProperty(EField.fldMISSING2_STAMP, EObjFldDisplay.Default)]
        public DateTime? fldMISSING2_STAMP {
            get => m_fldMISSING2_STAMP;
            set => SetObjPropValue(EField.fldMISSING2_STAMP, ref m_fldMISSING2_STAMP, value);
        }

        /// <summary>
        /// Id 40. The tax-form year is kept in Int16 form.
        /// </summary>
        [ObjMember(EField.fldMISSING2_TAXYEAR, EBtonSegment.Value, EBtonValue.Int16)]
        private ETaxFormYear m_fldMISSING2_TAXYEAR;
        [ObjProperty(EField.fldMISSING2_TAXYEAR, EObjFldDisplay.Default)]
        public ETaxFormYear fldMISSING2_TAXYEAR {
            get => m_fldMISSING2_TAXYEAR;
            set => SetObjPropValue(EField.fldMISSING2_TAXYEAR, ref m_fldMISSING2_TAXYEAR, value);
        }

        /// <summary>
        /// Id 41. A nullable string, null until assigned.
        /// </summary>
        [ObjMember(EField.fldMISSING2_XAMLNAT, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldMISSING2_XAMLNAT;
        [ObjProperty(EField.fldMISSING2_XAMLNAT, EObjFldDisplay.Default)]
        public string? fldMISSING2_XAMLNAT {
            get => m_fldMISSING2_XAMLNAT;
            set => SetObjPropValue(EField.fldMISSING2_XAMLNAT, ref m_fldMISSING2_XAMLNAT, value);
        }

        /// <summary>
        /// Id 42. A nullable string.
        /// </summary>
        [ObjMember(EField.fldMISSING2_XAMLLEG, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldMISSING2_XAMLLEG;
        [ObjProperty(EField.fldMISSING2_XAMLLEG, EObjFldDisplay.Default)]
        public string? fldMISSING2_XAMLLEG {
            get => m_fldMISSING2_XAMLLEG;
            set => SetObjPropValue(EField.fldMISSING2_XAMLLEG, ref m_fldMISSING2_XAMLLEG, value);
        }

        /// <summary>
        /// Id 43, which closes the MISSING2 run.
        /// </summary>
        [ObjMember(EField.fldMISSING2_DOCINFO, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldMISSING2_DOCINFO;
        [ObjProperty(EField.fldMISSING2_DOCINFO, EObjFldDisplay.Default)]
        public string? fldMISSING2_DOCINFO {
            get => m_fldMISSING2_DOCINFO;
            set => SetObjPropValue(EField.fldMISSING2_DOCINFO, ref m_fldMISSING2_DOCINFO, value);
        }

        /// <summary>
        /// Id 44. A Byte-encoded EDocOutput; a fresh instance holds 0.
        /// </summary>
        [ObjMember(EField.fldMISSING3_OUTPUT, EBtonSegment.Value, EBtonValue.Byte)]
        private EDocOutput m_fldMISSING3_OUTPUT;
        [ObjProperty(EField.fldMISSING3_OUTPUT, EObjFldDisplay.Default)]
        public EDocOutput fldMISSING3_OUTPUT {
            get => m_fldMISSING3_OUTPUT;
            set => SetObjPropValue(EField.fldMISSING3_OUTPUT, ref m_fldMISSING3_OUTPUT, value);
        }

        /// <summary>
        /// Id 45. A nullable DateTime.
        /// </summary>
        [ObjMember(EField.fldMISSING3_STAMP, EBtonSegment.Value, EBtonValue.DateTime)]
        private DateTime? m_fldMISSING3_STAMP;
        [ObjProperty(EField.fldMISSING3_STAMP, EObjFldDisplay.Default)]
        public DateTime? fldMISSING3_STAMP {
            get => m_fldMISSING3_STAMP;
            set => SetObjPropValue(EField.fldMISSING3_STAMP, ref m_fldMISSING3_STAMP, value);
        }

        /// <summary>
        /// Id 46. An Int16-encoded ETaxFormYear.
        /// </summary>
        [ObjMember(EField.fldMISSING3_TAXYEAR, EBtonSegment.Value, EBtonValue.Int16)]
        private ETaxFormYear m_fldMISSING3_TAXYEAR;
        [ObjProperty(EField.fldMISSING3_TAXYEAR, EObjFldDisplay.Default)]
        public ETaxFormYear fldMISSING3_TAXYEAR {
            get => m_fldMISSING3_TAXYEAR;
            set => SetObjPropValue(EField.fldMISSING3_TAXYEAR, ref m_fldMISSING3_TAXYEAR, value);
        }

        /// <summary>
        /// Id 47. A nullable String value.
        /// </summary>
        [ObjMember(EField.fldMISSING3_XAMLNAT, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldMISSING3_XAMLNAT;
        [ObjProperty(EField.fldMISSING3_XAMLNAT, EObjFldDisplay.Default)]
        public string? fldMISSING3_XAMLNAT {
            get => m_fldMISSING3_XAMLNAT;
            set => SetObjPropValue(EField.fldMISSING3_XAMLNAT, ref m_fldMISSING3_XAMLNAT, value);
        }

        /// <summary>
        /// Id 48. A nullable String value.
        /// </summary>
        [ObjMember(EField.fldMISSING3_XAMLLEG, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldMISSING3_XAMLLEG;
        [ObjProperty(EField.fldMISSING3_XAMLLEG, EObjFldDisplay.Default)]
        public string? fldMISSING3_XAMLLEG {
            get => m_fldMISSING3_XAMLLEG;
            set => SetObjPropValue(EField.fldMISSING3_XAMLLEG, ref m_fldMISSING3_XAMLLEG, value);
        }

        /// <summary>
        /// Id 49, the final MISSING member. The LETTER slots continue at 50.
        /// </summary>
        [ObjMember(EField.fldMISSING3_DOCINFO, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldMISSING3_DOCINFO;
        [ObjProperty(EField.fldMISSING3_DOCINFO, EObjFldDisplay.Default)]
        public string? fldMISSING3_DOCINFO {
            get => m_fldMISSING3_DOCINFO;
            set => SetObjPropValue(EField.fldMISSING3_DOCINFO, ref m_fldMISSING3_DOCINFO, value);
        }

        /// <summary>
        /// Id 50, the first LETTER member. A Byte-encoded EDocOutput whose value must fit in one
        /// byte.
        /// </summary>
        [ObjMember(EField.fldLETTER1_OUTPUT, EBtonSegment.Value, EBtonValue.Byte)]
        private EDocOutput m_fldLETTER1_OUTPUT;
        [ObjProperty(EField.fldLETTER1_OUTPUT, EObjFldDisplay.Default)]
        public EDocOutput fldLETTER1_OUTPUT {
            get => m_fldLETTER1_OUTPUT;
            set => SetObjPropValue(EField.fldLETTER1_OUTPUT, ref m_fldLETTER1_OUTPUT, value);
        }

        /// <summary>
        /// Id 51. A nullable DateTime that defaults to null.
        /// </summary>
        [ObjMember(EField.fldLETTER1_STAMP, EBtonSegment.Value, EBtonValue.DateTime)]
        private DateTime? m_fldLETTER1_STAMP;
        [ObjProperty(EField.fldLETTER1_STAMP, EObjFldDisplay.Default)]
        public DateTime? fldLETTER1_STAMP {
            get => m_fldLETTER1_STAMP;
            set => SetObjPropValue(EField.fldLETTER1_STAMP, ref m_fldLETTER1_STAMP, value);
        }

        /// <summary>
        /// Id 52. An ETaxFormYear held as Int16.
        /// </summary>
        [ObjMember(EField.fldLETTER1_TAXYEAR, EBtonSegment.Value, EBtonValue.Int16)]
        private ETaxFormYear m_fldLETTER1_TAXYEAR;
        [ObjProperty(EField.fldLETTER1_TAXYEAR, EObjFldDisplay.Default)]
        public ETaxFormYear fldLETTER1_TAXYEAR {
            get => m_fldLETTER1_TAXYEAR;
            set => SetObjPropValue(EField.fldLETTER1_TAXYEAR, ref m_fldLETTER1_TAXYEAR, value);
        }

        /// <summary>
        /// Id 53. A nullable string.
        /// </summary>
        [ObjMember(EField.fldLETTER1_XAMLNAT, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldLETTER1_XAMLNAT;
        [ObjProperty(EField.fldLETTER1_XAMLNAT, EObjFldDisplay.Default)]
        public string? fldLETTER1_XAMLNAT {
            get => m_fldLETTER1_XAMLNAT;
            set => SetObjPropValue(EField.fldLETTER1_XAMLNAT, ref m_fldLETTER1_XAMLNAT, value);
        }

        /// <summary>
        /// Id 54. A nullable string.
        /// </summary>
        [ObjMember(EField.fldLETTER1_XAMLLEG, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldLETTER1_XAMLLEG;
        [ObjProperty(EField.fldLETTER1_XAMLLEG, EObjFldDisplay.Default)]
        public string? fldLETTER1_XAMLLEG {
            get => m_fldLETTER1_XAMLLEG;
            set => SetObjPropValue(EField.fldLETTER1_XAMLLEG, ref m_fldLETTER1_XAMLLEG, value);
        }

        /// <summary>
        /// Id 55, which ends LETTER1.
        /// </summary>
        [ObjMember(EField.fldLETTER1_DOCINFO, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldLETTER1_DOCINFO;
        [ObjProperty(EField.fldLETTER1_DOCINFO, EObjFldDisplay.Default)]
        public string? fldLETTER1_DOCINFO {
            get => m_fldLETTER1_DOCINFO;
            set => SetObjPropValue(EField.fldLETTER1_DOCINFO, ref m_fldLETTER1_DOCINFO, value);
        }

        /// <summary>
        /// Id 56. A Byte-encoded output setting.
        /// </summary>
        [ObjMember(EField.fldLETTER2_OUTPUT, EBtonSegment.Value, EBtonValue.Byte)]
        private EDocOutput m_fldLETTER2_OUTPUT;
        [ObjProperty(EField.fldLETTER2_OUTPUT, EObjFldDisplay.Default)]
        public EDocOutput fldLETTER2_OUTPUT {
            get => m_fldLETTER2_OUTPUT;
            set => SetObjPropValue(EField.fldLETTER2_OUTPUT, ref m_fldLETTER2_OUTPUT, value);
        }

        /// <summary>
        /// Id 57. A nullable timestamp.
        /// </summary>
        [ObjMember(EField.fldLETTER2_STAMP, EBtonSegment.Value, EBtonValue.DateTime)]
        private DateTime? m_fldLETTER2_STAMP;
        [ObjProperty(EField.fldLETTER2_STAMP, EObjFldDisplay.Default)]
        public DateTime? fldLETTER2_STAMP {
            get => m_fldLETTER2_STAMP;
            set => SetObjPropValue(EField.fldLETTER2_STAMP, ref m_fldLETTER2_STAMP, value);
        }

        /// <summary>
        /// Id 58. An Int16 tax year.
        /// </summary>
        [ObjMember(EField.fldLETTER2_TAXYEAR, EBtonSegment.Value, EBtonValue.Int16)]
        private ETaxFormYear m_fldLETTER2_TAXYEAR;
        [ObjProperty(EField.fldLETTER2_TAXYEAR, EObjFldDisplay.Default)]
        public ETaxFormYear fldLETTER2_TAXYEAR {
            get => m_fldLETTER2_TAXYEAR;
            set => SetObjPropValue(EField.fldLETTER2_TAXYEAR, ref m_fldLETTER2_TAXYEAR, value);
        }

        /// <summary>
        /// Id 59. A nullable string, null when unset.
        /// </summary>
        [ObjMember(EField.fldLETTER2_XAMLNAT, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldLETTER2_XAMLNAT;
        [ObjProperty(EField.fldLETTER2_XAMLNAT, EObjFldDisplay.Default)]
        public string? fldLETTER2_XAMLNAT {
            get => m_fldLETTER2_XAMLNAT;
            set => SetObjPropValue(EField.fldLETTER2_XAMLNAT, ref m_fldLETTER2_XAMLNAT, value);
        }

        /// <summary>
        /// Id 60. A nullable string.
        /// </summary>
        [ObjMember(EField.fldLETTER2_XAMLLEG, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldLETTER2_XAMLLEG;
        [ObjProperty(EField.fldLETTER2_XAMLLEG, EObjFldDisplay.Default)]
        public string? fldLETTER2_XAMLLEG {
            get => m_fldLETTER2_XAMLLEG;
            set => SetObjPropValue(EField.fldLETTER2_XAMLLEG, ref m_fldLETTER2_XAMLLEG, value);
        }

        /// <summary>
        /// Id 61, which ends LETTER2.
        /// </summary>
        [ObjMember(EField.fldLETTER2_DOCINFO, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldLETTER2_DOCINFO;
        [ObjProperty(EField.fldLETTER2_DOCINFO, EObjFldDisplay.Default)]
        public string? fldLETTER2_DOCINFO {
            get => m_fldLETTER2_DOCINFO;
            set => SetObjPropValue(EField.fldLETTER2_DOCINFO, ref m_fldLETTER2_DOCINFO, value);
        }

        /// <summary>
        /// Id 62. A Byte-encoded EDocOutput.
        /// </summary>
        [ObjMember(EField.fldLETTER3_OUTPUT, EBtonSegment.Value, EBtonValue.Byte)]
        private EDocOutput m_fldLETTER3_OUTPUT;
        [ObjProperty(EField.fldLETTER3_OUTPUT, EObjFldDisplay.Default)]
        public EDocOutput fldLETTER3_OUTPUT {
            get => m_fldLETTER3_OUTPUT;
            set => SetObjPropValue(EField.fldLETTER3_OUTPUT, ref m_fldLETTER3_OUTPUT, value);
        }

        /// <summary>
        /// Id 63. A nullable DateTime.
        /// </summary>
        [ObjMember(EField.fldLETTER3_STAMP, EBtonSegment.Value, EBtonValue.DateTime)]
        private DateTime? m_fldLETTER3_STAMP;
        [ObjProperty(EField.fldLETTER3_STAMP, EObjFldDisplay.Default)]
        public DateTime? fldLETTER3_STAMP {
            get => m_fldLETTER3_STAMP;
            set => SetObjPropValue(EField.fldLETTER3_STAMP, ref m_fldLETTER3_STAMP, value);
        }

        /// <summary>
        /// Id 64. An Int16 ETaxFormYear, 0 by default.
        /// </summary>
        [ObjMember(EField.fldLETTER3_TAXYEAR, EBtonSegment.Value, EBtonValue.Int16)]
        private ETaxFormYear m_fldLETTER3_TAXYEAR;
        [ObjProperty(EField.fldLETTER3_TAXYEAR, EObjFldDisplay.Default)]
        public ETaxFormYear fldLETTER3_TAXYEAR {
            get => m_fldLETTER3_TAXYEAR;
            set => SetObjPropValue(EField.fldLETTER3_TAXYEAR, ref m_fldLETTER3_TAXYEAR, value);
        }

        /// <summary>
        /// Id 65. A nullable String.
        /// </summary>
        [ObjMember(EField.fldLETTER3_XAMLNAT, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldLETTER3_XAMLNAT;
        [ObjProperty(EField.fldLETTER3_XAMLNAT, EObjFldDisplay.Default)]
        public string? fldLETTER3_XAMLNAT {
            get => m_fldLETTER3_XAMLNAT;
            set => SetObjPropValue(EField.fldLETTER3_XAMLNAT, ref m_fldLETTER3_XAMLNAT, value);
        }

        /// <summary>
        /// Id 66. A nullable String.
        /// </summary>
        [ObjMember(EField.fldLETTER3_XAMLLEG, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldLETTER3_XAMLLEG;
        [ObjProperty(EField.fldLETTER3_XAMLLEG, EObjFldDisplay.Default)]
        public string? fldLETTER3_XAMLLEG {
            get => m_fldLETTER3_XAMLLEG;
            set => SetObjPropValue(EField.fldLETTER3_XAMLLEG, ref m_fldLETTER3_XAMLLEG, value);
        }

        /// <summary>
        /// Id 67, which ends LETTER3.
        /// </summary>
        [ObjMember(EField.fldLETTER3_DOCINFO, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldLETTER3_DOCINFO;
        [ObjProperty(EField.fldLETTER3_DOCINFO, EObjFldDisplay.Default)]
        public string? fldLETTER3_DOCINFO {
            get => m_fldLETTER3_DOCINFO;
            set => SetObjPropValue(EField.fldLETTER3_DOCINFO, ref m_fldLETTER3_DOCINFO, value);
        }

        /// <summary>
        /// Id 68. The output setting is limited to byte range.
        /// </summary>
        [ObjMember(EField.fldLETTER4_OUTPUT, EBtonSegment.Value, EBtonValue.Byte)]
        private EDocOutput m_fldLETTER4_OUTPUT;
        [ObjProperty(EField.fldLETTER4_OUTPUT, EObjFldDisplay.Default)]
        public EDocOutput fldLETTER4_OUTPUT {
            get => m_fldLETTER4_OUTPUT;
            set => SetObjPropValue(EField.fldLETTER4_OUTPUT, ref m_fldLETTER4_OUTPUT, value);
        }

        /// <summary>
        /// Id 69. A nullable stamp; check for null before use.
        /// </summary>
        [ObjMember(EField.fldLETTER4_STAMP, EBtonSegment.Value, EBtonValue.DateTime)]
        private DateTime? m_fldLETTER4_STAMP;
        [ObjProperty(EField.fldLETTER4_STAMP, EObjFldDisplay.Default)]
        public DateTime? fldLETTER4_STAMP {
            get => m_fldLETTER4_STAMP;
            set => SetObjPropValue(EField.fldLETTER4_STAMP, ref m_fldLETTER4_STAMP, value);
        }

        /// <summary>
        /// Id 70. The tax year must fit a 16-bit signed value.
        /// </summary>
        [ObjMember(EField.fldLETTER4_TAXYEAR, EBtonSegment.Value, EBtonValue.Int16)]
        private ETaxFormYear m_fldLETTER4_TAXYEAR;
        [ObjProperty(EField.fldLETTER4_TAXYEAR, EObjFldDisplay.Default)]
        public ETaxFormYear fldLETTER4_TAXYEAR {
            get => m_fldLETTER4_TAXYEAR;
            set => SetObjPropValue(EField.fldLETTER4_TAXYEAR, ref m_fldLETTER4_TAXYEAR, value);
        }

        /// <summary>
        /// Id 71. A nullable text value.
        /// </summary>
        [ObjMember(EField.fldLETTER4_XAMLNAT, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldLETTER4_XAMLNAT;
        [ObjProperty(EField.fldLETTER4_XAMLNAT, EObjFldDisplay.Default)]
        public string? fldLETTER4_XAMLNAT {
            get => m_fldLETTER4_XAMLNAT;
            set => SetObjPropValue(EField.fldLETTER4_XAMLNAT, ref m_fldLETTER4_XAMLNAT, value);
        }

        /// <summary>
        /// Id 72. A nullable text value.
        /// </summary>
        [ObjMember(EField.fldLETTER4_XAMLLEG, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldLETTER4_XAMLLEG;
        [ObjProperty(EField.fldLETTER4_XAMLLEG, EObjFldDisplay.Default)]
        public string? fldLETTER4_XAMLLEG {
            get => m_fldLETTER4_XAMLLEG;
            set => SetObjPropValue(EField.fldLETTER4_XAMLLEG, ref m_fldLETTER4_XAMLLEG, value);
        }

        /// <summary>
        /// Id 73, which ends LETTER4.
        /// </summary>
        [ObjMember(EField.fldLETTER4_DOCINFO, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldLETTER4_DOCINFO;
        [ObjProperty(EField.fldLETTER4_DOCINFO, EObjFldDisplay.Default)]
        public string? fldLETTER4_DOCINFO {
            get => m_fldLETTER4_DOCINFO;
            set => SetObjPropValue(EField.fldLETTER4_DOCINFO, ref m_fldLETTER4_DOCINFO, value);
        }

        /// <summary>
        /// Id 74. A Byte-encoded EDocOutput.
        /// </summary>
        [ObjMember(EField.fldLETTER5_OUTPUT, EBtonSegment.Value, EBtonValue.Byte)]
        private EDocOutput m_fldLETTER5_OUTPUT;
        [ObjProperty(EField.fldLETTER5_OUTPUT, EObjFldDisplay.Default)]
        public EDocOutput fldLETTER5_OUTPUT {
            get => m_fldLETTER5_OUTPUT;
            set => SetObjPropValue(EField.fldLETTER5_OUTPUT, ref m_fldLETTER5_OUTPUT, value);
        }

        /// <summary>
        /// Id 75. A nullable DateTime.
        /// </summary>
        [ObjMember(EField.fldLETTER5_STAMP, EBtonSegment.Value, EBtonValue.DateTime)]
        private DateTime? m_fldLETTER5_STAMP;
        [ObjProperty(EField.fldLETTER5_STAMP, EObjFldDisplay.Default)]
        public DateTime? fldLETTER5_STAMP {
            get => m_fldLETTER5_STAMP;
            set => SetObjPropValue(EField.fldLETTER5_STAMP, ref m_fldLETTER5_STAMP, value);
        }

        /// <summary>
        /// Id 76. An Int16 ETaxFormYear.
        /// </summary>
        [ObjMember(EField.fldLETTER5_TAXYEAR, EBtonSegment.Value, EBtonValue.Int16)]
        private ETaxFormYear m_fldLETTER5_TAXYEAR;
        [ObjProperty(EField.fldLETTER5_TAXYEAR, EObjFldDisplay.Default)]
        public ETaxFormYear fldLETTER5_TAXYEAR {
            get => m_fldLETTER5_TAXYEAR;
            set => SetObjPropValue(EField.fldLETTER5_TAXYEAR, ref m_fldLETTER5_TAXYEAR, value);
        }

        /// <summary>
        /// Id 77. A nullable string.
        /// </summary>
        [ObjMember(EField.fldLETTER5_XAMLNAT, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldLETTER5_XAMLNAT;
        [ObjProperty(EField.fldLETTER5_XAMLNAT, EObjFldDisplay.Default)]
        public string? fldLETTER5_XAMLNAT {
            get => m_fldLETTER5_XAMLNAT;
            set => SetObjPropValue(EField.fldLETTER5_XAMLNAT, ref m_fldLETTER5_XAMLNAT, value);
        }

        /// <summary>
        /// Id 78. A nullable string.
        /// </summary>
        [ObjMember(EField.fldLETTER5_XAMLLEG, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldLETTER5_XAMLLEG;
        [ObjProperty(EField.fldLETTER5_XAMLLEG, EObjFldDisplay.Default)]
        public string? fldLETTER5_XAMLLEG {
            get => m_fldLETTER5_XAMLLEG;
            set => SetObjPropValue(EField.fldLETTER5_XAMLLEG, ref m_fldLETTER5_XAMLLEG, value);
        }

        /// <summary>
        /// Id 79, which ends LETTER5.
        /// </summary>
        [ObjMember(EField.fldLETTER5_DOCINFO, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldLETTER5_DOCINFO;
        [ObjProperty(EField.fldLETTER5_DOCINFO, EObjFldDisplay.Default)]
        public string? fldLETTER5_DOCINFO {
            get => m_fldLETTER5_DOCINFO;
            set => SetObjPropValue(EField.fldLETTER5_DOCINFO, ref m_fldLETTER5_DOCINFO, value);
        }

        /// <summary>
        /// Id 80. A Byte-encoded output, 0 on a fresh instance.
        /// </summary>
        [ObjMember(EField.fldLETTER6_OUTPUT, EBtonSegment.Value, EBtonValue.Byte)]
        private EDocOutput m_fldLETTER6_OUTPUT;
        [ObjProperty(EField.fldLETTER6_OUTPUT, EObjFldDisplay.Default)]
        public EDocOutput fldLETTER6_OUTPUT {
            get => m_fldLETTER6_OUTPUT;
            set => SetObjPropValue(EField.fldLETTER6_OUTPUT, ref m_fldLETTER6_OUTPUT, value);
        }

        /// <summary>
        /// Id 81. A nullable DateTime, null on a fresh instance.
        /// </summary>
        [ObjMember(EField.fldLETTER6_STAMP, EBtonSegment.Value, EBtonValue.DateTime)]
        private DateTime? m_fldLETTER6_STAMP;
        [ObjProperty(EField.fldLETTER6_STAMP, EObjFldDisplay.Default)]
        public DateTime? fldLETTER6_STAMP {
            get => m_fldLETTER6_STAMP;
            set => SetObjPropValue(EField.fldLETTER6_STAMP, ref m_fldLETTER6_STAMP, value);
        }

        /// <summary>
        /// Id 82. An Int16 tax year, 0 on a fresh instance.
        /// </summary>
        [ObjMember(EField.fldLETTER6_TAXYEAR, EBtonSegment.Value, EBtonValue.Int16)]
        private ETaxFormYear m_fldLETTER6_TAXYEAR;
        [ObjProperty(EField.fldLETTER6_TAXYEAR, EObjFldDisplay.Default)]
        public ETaxFormYear fldLETTER6_TAXYEAR {
            get => m_fldLETTER6_TAXYEAR;
            set => SetObjPropValue(EField.fldLETTER6_TAXYEAR, ref m_fldLETTER6_TAXYEAR, value);
        }

        /// <summary>
        /// Id 83. A nullable string, null on a fresh instance.
        /// </summary>
        [ObjMember(EField.fldLETTER6_XAMLNAT, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldLETTER6_XAMLNAT;
        [ObjProperty(EField.fldLETTER6_XAMLNAT, EObjFldDisplay.Default)]
        public string? fldLETTER6_XAMLNAT {
            get => m_fldLETTER6_XAMLNAT;
            set => SetObjPropValue(EField.fldLETTER6_XAMLNAT, ref m_fldLETTER6_XAMLNAT, value);
        }

        /// <summary>
        /// Id 84. A nullable string.
        /// </summary>
        [ObjMember(EField.fldLETTER6_XAMLLEG, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldLETTER6_XAMLLEG;
        [ObjProperty(EField.fldLETTER6_XAMLLEG, EObjFldDisplay.Default)]
        public string? fldLETTER6_XAMLLEG {
            get => m_fldLETTER6_XAMLLEG;
            set => SetObjPropValue(EField.fldLETTER6_XAMLLEG, ref m_fldLETTER6_XAMLLEG, value);
        }

        /// <summary>
        /// Id 85, which ends LETTER6.
        /// </summary>
        [ObjMember(EField.fldLETTER6_DOCINFO, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldLETTER6_DOCINFO;
        [ObjProperty(EField.fldLETTER6_DOCINFO, EObjFldDisplay.Default)]
        public string? fldLETTER6_DOCINFO {
            get => m_fldLETTER6_DOCINFO;
            set => SetObjPropValue(EField.fldLETTER6_DOCINFO, ref m_fldLETTER6_DOCINFO, value);
        }

        /// <summary>
        /// Id 86. A Byte-encoded EDocOutput.
        /// </summary>
        [ObjMember(EField.fldLETTER7_OUTPUT, EBtonSegment.Value, EBtonValue.Byte)]
        private EDocOutput m_fldLETTER7_OUTPUT;
        [ObjProperty(EField.fldLETTER7_OUTPUT, EObjFldDisplay.Default)]
        public EDocOutput fldLETTER7_OUTPUT {
            get => m_fldLETTER7_OUTPUT;
            set => SetObjPropValue(EField.fldLETTER7_OUTPUT, ref m_fldLETTER7_OUTPUT, value);
        }

        /// <summary>
        /// Id 87. A nullable DateTime.
        /// </summary>
        [ObjMember(EField.fldLETTER7_STAMP, EBtonSegment.Value, EBtonValue.DateTime)]
        private DateTime? m_fldLETTER7_STAMP;
        [ObjProperty(EField.fldLETTER7_STAMP, EObjFldDisplay.Default)]
        public DateTime? fldLETTER7_STAMP {
            get => m_fldLETTER7_STAMP;
            set => SetObjPropValue(EField.fldLETTER7_STAMP, ref m_fldLETTER7_STAMP, value);
        }

        /// <summary>
        /// Id 88. An Int16 ETaxFormYear.
        /// </summary>
        [ObjMember(EField.fldLETTER7_TAXYEAR, EBtonSegment.Value, EBtonValue.Int16)]
        private ETaxFormYear m_fldLETTER7_TAXYEAR;
        [ObjProperty(EField.fldLETTER7_TAXYEAR, EObjFldDisplay.Default)]
        public ETaxFormYear fldLETTER7_TAXYEAR {
            get => m_fldLETTER7_TAXYEAR;
            set => SetObjPropValue(EField.fldLETTER7_TAXYEAR, ref m_fldLETTER7_TAXYEAR, value);
        }

        /// <summary>
        /// Id 89. A nullable String.
        /// </summary>
        [ObjMember(EField.fldLETTER7_XAMLNAT, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldLETTER7_XAMLNAT;
        [ObjProperty(EField.fldLETTER7_XAMLNAT, EObjFldDisplay.Default)]
        public string? fldLETTER7_XAMLNAT {
            get => m_fldLETTER7_XAMLNAT;
            set => SetObjPropValue(EField.fldLETTER7_XAMLNAT, ref m_fldLETTER7_XAMLNAT, value);
        }

        /// <summary>
        /// Id 90. A nullable String.
        /// </summary>
        [ObjMember(EField.fldLETTER7_XAMLLEG, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldLETTER7_XAMLLEG;
        [ObjProperty(EField.fldLETTER7_XAMLLEG, EObjFldDisplay.Default)]
        public string? fldLETTER7_XAMLLEG {
            get => m_fldLETTER7_XAMLLEG;
            set => SetObjPropValue(EField.fldLETTER7_XAMLLEG, ref m_fldLETTER7_XAMLLEG, value);
        }

        /// <summary>
        /// Id 91, which ends LETTER7.
        /// </summary>
        [ObjMember(EField.fldLETTER7_DOCINFO, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldLETTER7_DOCINFO;
        [ObjProperty(EField.fldLETTER7_DOCINFO, EObjFldDisplay.Default)]
        public string? fldLETTER7_DOCINFO {
            get => m_fldLETTER7_DOCINFO;
            set => SetObjPropValue(EField.fldLETTER7_DOCINFO, ref m_fldLETTER7_DOCINFO, value);
        }

        /// <summary>
        /// Id 92. A Byte-encoded output setting.
        /// </summary>
        [ObjMember(EField.fldLETTER8_OUTPUT, EBtonSegment.Value, EBtonValue.Byte)]
        private EDocOutput m_fldLETTER8_OUTPUT;
        [ObjProperty(EField.fldLETTER8_OUTPUT, EObjFldDisplay.Default)]
        public EDocOutput fldLETTER8_OUTPUT {
            get => m_fldLETTER8_OUTPUT;
            set => SetObjPropValue(EField.fldLETTER8_OUTPUT, ref m_fldLETTER8_OUTPUT, value);
        }

        /// <summary>
        /// Id 93. A nullable timestamp.
        /// </summary>
        [ObjMember(EField.fldLETTER8_STAMP, EBtonSegment.Value, EBtonValue.DateTime)]
        private DateTime? m_fldLETTER8_STAMP;
        [ObjProperty(EField.fldLETTER8_STAMP, EObjFldDisplay.Default)]
        public DateTime? fldLETTER8_STAMP {
            get => m_fldLETTER8_STAMP;
            set => SetObjPropValue(EField.fldLETTER8_STAMP, ref m_fldLETTER8_STAMP, value);
        }

        /// <summary>
        /// Id 94. An Int16 tax year.
        /// </summary>
        [ObjMember(EField.fldLETTER8_TAXYEAR, EBtonSegment.Value, EBtonValue.Int16)]
        private ETaxFormYear m_fldLETTER8_TAXYEAR;
        [ObjProperty(EField.fldLETTER8_TAXYEAR, EObjFldDisplay.Default)]
        public ETaxFormYear fldLETTER8_TAXYEAR {
            get => m_fldLETTER8_TAXYEAR;
            set => SetObjPropValue(EField.fldLETTER8_TAXYEAR, ref m_fldLETTER8_TAXYEAR, value);
        }

        /// <summary>
        /// Id 95. A nullable string.
        /// </summary>
        [ObjMember(EField.fldLETTER8_XAMLNAT, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldLETTER8_XAMLNAT;
        [ObjProperty(EField.fldLETTER8_XAMLNAT, EObjFldDisplay.Default)]
        public string? fldLETTER8_XAMLNAT {
            get => m_fldLETTER8_XAMLNAT;
            set => SetObjPropValue(EField.fldLETTER8_XAMLNAT, ref m_fldLETTER8_XAMLNAT, value);
        }

        /// <summary>
        /// Id 96. A nullable string.
        /// </summary>
        [ObjMember(EField.fldLETTER8_XAMLLEG, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldLETTER8_XAMLLEG;
        [ObjProperty(EField.fldLETTER8_XAMLLEG, EObjFldDisplay.Default)]
        public string? fldLETTER8_XAMLLEG {
            get => m_fldLETTER8_XAMLLEG;
            set => SetObjPropValue(EField.fldLETTER8_XAMLLEG, ref m_fldLETTER8_XAMLLEG, value);
        }

        /// <summary>
        /// Id 97, which ends LETTER8.
        /// </summary>
        [ObjMember(EField.fldLETTER8_DOCINFO, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldLETTER8_DOCINFO;
        [ObjProperty(EField.fldLETTER8_DOCINFO, EObjFldDisplay.Default)]
        public string? fldLETTER8_DOCINFO {
            get => m_fldLETTER8_DOCINFO;
            set => SetObjPropValue(EField.fldLETTER8_DOCINFO, ref m_fldLETTER8_DOCINFO, value);
        }

        /// <summary>
        /// Id 98, the start of LETTER9, the ninth and last LETTER slot. A Byte-encoded EDocOutput.
        /// </summary>
        [ObjMember(EField.fldLETTER9_OUTPUT, EBtonSegment.Value, EBtonValue.Byte)]
        private EDocOutput m_fldLETTER9_OUTPUT;
        [ObjProperty(EField.fldLETTER9_OUTPUT, EObjFldDisplay.Default)]
        public EDocOutput fldLETTER9_OUTPUT {
            get => m_fldLETTER9_OUTPUT;
            set => SetObjPropValue(EField.fldLETTER9_OUTPUT, ref m_fldLETTER9_OUTPUT, value);
        }

        /// <summary>
        /// Id 99. A nullable DateTime.
        /// </summary>
        [ObjMember(EField.fldLETTER9_STAMP, EBtonSegment.Value, EBtonValue.DateTime)]
        private DateTime? m_fldLETTER9_STAMP;
        [ObjProperty(EField.fldLETTER9_STAMP, EObjFldDisplay.Default)]
        public DateTime? fldLETTER9_STAMP {
            get => m_fldLETTER9_STAMP;
            set => SetObjPropValue(EField.fldLETTER9_STAMP, ref m_fldLETTER9_STAMP, value);
        }

        /// <summary>
        /// Id 100. An Int16 ETaxFormYear.
        /// </summary>
        [ObjMember(EField.fldLETTER9_TAXYEAR, EBtonSegment.Value, EBtonValue.Int16)]
        private ETaxFormYear m_fldLETTER9_TAXYEAR;
        [ObjProperty(EField.fldLETTER9_TAXYEAR, EObjFldDisplay.Default)]
        public ETaxFormYear fldLETTER9_TAXYEAR {
            get => m_fldLETTER9_TAXYEAR;
            set => SetObjPropValue(EField.fldLETTER9_TAXYEAR, ref m_fldLETTER9_TAXYEAR, value);
        }

        /// <summary>
        /// Id 101. A nullable string.
        /// </summary>
        [ObjMember(EField.fldLETTER9_XAMLNAT, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldLETTER9_XAMLNAT;
        [ObjProperty(EField.fldLETTER9_XAMLNAT, EObjFldDisplay.Default)]
        public string? fldLETTER9_XAMLNAT {
            get => m_fldLETTER9_XAMLNAT;
            set => SetObjPropValue(EField.fldLETTER9_XAMLNAT, ref m_fldLETTER9_XAMLNAT, value);
        }

        /// <summary>
        /// Id 102. A nullable string.
        /// </summary>
        [ObjMember(EField.fldLETTER9_XAMLLEG, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldLETTER9_XAMLLEG;
        [ObjProperty(EField.fldLETTER9_XAMLLEG, EObjFldDisplay.Default)]
        public string? fldLETTER9_XAMLLEG {
            get => m_fldLETTER9_XAMLLEG;
            set => SetObjPropValue(EField.fldLETTER9_XAMLLEG, ref m_fldLETTER9_XAMLLEG, value);
        }

        /// <summary>
        /// Id 103, the last LETTER member. The INVEXCL slots continue at 104.
        /// </summary>
        [ObjMember(EField.fldLETTER9_DOCINFO, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldLETTER9_DOCINFO;
        [ObjProperty(EField.fldLETTER9_DOCINFO, EObjFldDisplay.Default)]
        public string? fldLETTER9_DOCINFO {
            get => m_fldLETTER9_DOCINFO;
            set => SetObjPropValue(EField.fldLETTER9_DOCINFO, ref m_fldLETTER9_DOCINFO, value);
        }

        /// <summary>
        /// Id 104, the first INVEXCL member. The output setting is stored in one byte.
        /// </summary>
        [ObjMember(EField.fldINVEXCL1_OUTPUT, EBtonSegment.Value, EBtonValue.Byte)]
        private EDocOutput m_fldINVEXCL1_OUTPUT;
        [ObjProperty(EField.fldINVEXCL1_OUTPUT, EObjFldDisplay.Default)]
        public EDocOutput fldINVEXCL1_OUTPUT {
            get => m_fldINVEXCL1_OUTPUT;
            set => SetObjPropValue(EField.fldINVEXCL1_OUTPUT, ref m_fldINVEXCL1_OUTPUT, value);
        }

        /// <summary>
        /// Id 105. A nullable DateTime, null until set.
        /// </summary>
        [ObjMember(EField.fldINVEXCL1_STAMP, EBtonSegment.Value, EBtonValue.DateTime)]
        private DateTime? m_fldINVEXCL1_STAMP;
        [ObjProperty(EField.fldINVEXCL1_STAMP, EObjFldDisplay.Default)]
        public DateTime? fldINVEXCL1_STAMP {
            get => m_fldINVEXCL1_STAMP;
            set => SetObjPropValue(EField.fldINVEXCL1_STAMP, ref m_fldINVEXCL1_STAMP, value);
        }

        /// <summary>
        /// Id 106. An Int16 ETaxFormYear.
        /// </summary>
        [ObjMember(EField.fldINVEXCL1_TAXYEAR, EBtonSegment.Value, EBtonValue.Int16)]
        private ETaxFormYear m_fldINVEXCL1_TAXYEAR;
        [ObjProperty(EField.fldINVEXCL1_TAXYEAR, EObjFldDisplay.Default)]
        public ETaxFormYear fldINVEXCL1_TAXYEAR {
            get => m_fldINVEXCL1_TAXYEAR;
            set => SetObjPropValue(EField.fldINVEXCL1_TAXYEAR, ref m_fldINVEXCL1_TAXYEAR, value);
        }

        /// <summary>
        /// Id 107. A nullable string.
        /// </summary>
        [ObjMember(EField.fldINVEXCL1_XAMLNAT, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldINVEXCL1_XAMLNAT;
        [ObjProperty(EField.fldINVEXCL1_XAMLNAT, EObjFldDisplay.Default)]
        public string? fldINVEXCL1_XAMLNAT {
            get => m_fldINVEXCL1_XAMLNAT;
            set => SetObjPropValue(EField.fldINVEXCL1_XAMLNAT, ref m_fldINVEXCL1_XAMLNAT, value);
        }

        /// <summary>
        /// Id 108. A nullable string.
        /// </summary>
        [ObjMember(EField.fldINVEXCL1_XAMLLEG, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldINVEXCL1_XAMLLEG;
        [ObjProperty(EField.fldINVEXCL1_XAMLLEG, EObjFldDisplay.Default)]
        public string? fldINVEXCL1_XAMLLEG {
            get => m_fldINVEXCL1_XAMLLEG;
            set => SetObjPropValue(EField.fldINVEXCL1_XAMLLEG, ref m_fldINVEXCL1_XAMLLEG, value);
        }

        /// <summary>
        /// Id 109, which ends INVEXCL1.
        /// </summary>
        [ObjMember(EField.fldINVEXCL1_DOCINFO, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldINVEXCL1_DOCINFO;
        [ObjProperty(EField.fldINVEXCL1_DOCINFO, EObjFldDisplay.Default)]
        public string? fldINVEXCL1_DOCINFO {
            get => m_fldINVEXCL1_DOCINFO;
            set => SetObjPropValue(EField.fldINVEXCL1_DOCINFO, ref m_fldINVEXCL1_DOCINFO, value);
        }

        /// <summary>
        /// Id 110. A Byte-encoded EDocOutput.
        /// </summary>
        [ObjMember(EField.fldINVEXCL2_OUTPUT, EBtonSegment.Value, EBtonValue.Byte)]
        private EDocOutput m_fldINVEXCL2_OUTPUT;
        [ObjProperty(EField.fldINVEXCL2_OUTPUT, EObjFldDisplay.Default)]
        public EDocOutput fldINVEXCL2_OUTPUT {
            get => m_fldINVEXCL2_OUTPUT;
            set => SetObjPropValue(EField.fldINVEXCL2_OUTPUT, ref m_fldINVEXCL2_OUTPUT, value);
        }

        /// <summary>
        /// Id 111. A nullable timestamp.
        /// </summary>
        [ObjMember(EField.fldINVEXCL2_STAMP, EBtonSegment.Value, EBtonValue.DateTime)]
        private DateTime? m_fldINVEXCL2_STAMP;
        [ObjProperty(EField.fldINVEXCL2_STAMP, EObjFldDisplay.Default)]
        public DateTime? fldINVEXCL2_STAMP {
            get => m_fldINVEXCL2_STAMP;
            set => SetObjPropValue(EField.fldINVEXCL2_STAMP, ref m_fldINVEXCL2_STAMP, value);
        }

        /// <summary>
        /// Id 112. An Int16 tax year.
        /// </summary>
        [ObjMember(EField.fldINVEXCL2_TAXYEAR, EBtonSegment.Value, EBtonValue.Int16)]
        private ETaxFormYear m_fldINVEXCL2_TAXYEAR;
        [ObjProperty(EField.fldINVEXCL2_TAXYEAR, EObjFldDisplay.Default)]
        public ETaxFormYear fldINVEXCL2_TAXYEAR {
            get => m_fldINVEXCL2_TAXYEAR;
            set => SetObjPropValue(EField.fldINVEXCL2_TAXYEAR, ref m_fldINVEXCL2_TAXYEAR, value);
        }

        /// <summary>
        /// Id 113. A nullable String value.
        /// </summary>
        [ObjMember(EField.fldINVEXCL2_XAMLNAT, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldINVEXCL2_XAMLNAT;
        [ObjProperty(EField.fldINVEXCL2_XAMLNAT, EObjFldDisplay.Default)]
        public string? fldINVEXCL2_XAMLNAT {
            get => m_fldINVEXCL2_XAMLNAT;
            set => SetObjPropValue(EField.fldINVEXCL2_XAMLNAT, ref m_fldINVEXCL2_XAMLNAT, value);
        }

        /// <summary>
        /// Id 114. A nullable String value.
        /// </summary>
        [ObjMember(EField.fldINVEXCL2_XAMLLEG, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldINVEXCL2_XAMLLEG;
        [ObjProperty(EField.fldINVEXCL2_XAMLLEG, EObjFldDisplay.Default)]
        public string? fldINVEXCL2_XAMLLEG {
            get => m_fldINVEXCL2_XAMLLEG;
            set => SetObjPropValue(EField.fldINVEXCL2_XAMLLEG, ref m_fldINVEXCL2_XAMLLEG, value);
        }

        /// <summary>
        /// Id 115, which ends INVEXCL2.
        /// </summary>
        [ObjMember(EField.fldINVEXCL2_DOCINFO, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldINVEXCL2_DOCINFO;
        [ObjProperty(EField.fldINVEXCL2_DOCINFO, EObjFldDisplay.Default)]
        public string? fldINVEXCL2_DOCINFO {
            get => m_fldINVEXCL2_DOCINFO;
            set => SetObjPropValue(EField.fldINVEXCL2_DOCINFO, ref m_fldINVEXCL2_DOCINFO, value);
        }

        /// <summary>
        /// Id 116. A Byte-encoded output setting.
        /// </summary>
        [ObjMember(EField.fldINVEXCL3_OUTPUT, EBtonSegment.Value, EBtonValue.Byte)]
        private EDocOutput m_fldINVEXCL3_OUTPUT;
        [ObjProperty(EField.fldINVEXCL3_OUTPUT, EObjFldDisplay.Default)]
        public EDocOutput fldINVEXCL3_OUTPUT {
            get => m_fldINVEXCL3_OUTPUT;
            set => SetObjPropValue(EField.fldINVEXCL3_OUTPUT, ref m_fldINVEXCL3_OUTPUT, value);
        }

        /// <summary>
        /// Id 117. A nullable DateTime.
        /// </summary>
        [ObjMember(EField.fldINVEXCL3_STAMP, EBtonSegment.Value, EBtonValue.DateTime)]
        private DateTime? m_fldINVEXCL3_STAMP;
        [ObjProperty(EField.fldINVEXCL3_STAMP, EObjFldDisplay.Default)]
        public DateTime? fldINVEXCL3_STAMP {
            get => m_fldINVEXCL3_STAMP;
            set => SetObjPropValue(EField.fldINVEXCL3_STAMP, ref m_fldINVEXCL3_STAMP, value);
        }

        /// <summary>
        /// Id 118. An Int16 ETaxFormYear.
        /// </summary>
        [ObjMember(EField.fldINVEXCL3_TAXYEAR, EBtonSegment.Value, EBtonValue.Int16)]
        private ETaxFormYear m_fldINVEXCL3_TAXYEAR;
        [ObjProperty(EField.fldINVEXCL3_TAXYEAR, EObjFldDisplay.Default)]
        public ETaxFormYear fldINVEXCL3_TAXYEAR {
            get => m_fldINVEXCL3_TAXYEAR;
            set => SetObjPropValue(EField.fldINVEXCL3_TAXYEAR, ref m_fldINVEXCL3_TAXYEAR, value);
        }

        /// <summary>
        /// Id 119. A nullable string.
        /// </summary>
        [ObjMember(EField.fldINVEXCL3_XAMLNAT, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldINVEXCL3_XAMLNAT;
        [ObjProperty(EField.fldINVEXCL3_XAMLNAT, EObjFldDisplay.Default)]
        public string? fldINVEXCL3_XAMLNAT {
            get => m_fldINVEXCL3_XAMLNAT;
            set => SetObjPropValue(EField.fldINVEXCL3_XAMLNAT, ref m_fldINVEXCL3_XAMLNAT, value);
        }

        /// <summary>
        /// Id 120. A nullable string.
        /// </summary>
        [ObjMember(EField.fldINVEXCL3_XAMLLEG, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldINVEXCL3_XAMLLEG;
        [ObjProperty(EField.fldINVEXCL3_XAMLLEG, EObjFldDisplay.Default)]
        public string? fldINVEXCL3_XAMLLEG {
            get => m_fldINVEXCL3_XAMLLEG;
            set => SetObjPropValue(EField.fldINVEXCL3_XAMLLEG, ref m_fldINVEXCL3_XAMLLEG, value);
        }

        /// <summary>
        /// Id 121, the last INVEXCL member.
        /// </summary>
        [ObjMember(EField.fldINVEXCL3_DOCINFO, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldINVEXCL3_DOCINFO;
        [ObjProperty(EField.fldINVEXCL3_DOCINFO, EObjFldDisplay.Default)]
        public string? fldINVEXCL3_DOCINFO {
            get => m_fldINVEXCL3_DOCINFO;
            set => SetObjPropValue(EField.fldINVEXCL3_DOCINFO, ref m_fldINVEXCL3_DOCINFO, value);
        }

        /// <summary>
        /// Id 122, the first INVINCL member. A Byte-encoded EDocOutput, limited to 0 to 255.
        /// </summary>
        [ObjMember(EField.fldINVINCL1_OUTPUT, EBtonSegment.Value, EBtonValue.Byte)]
        private EDocOutput m_fldINVINCL1_OUTPUT;
        [ObjProperty(EField.fldINVINCL1_OUTPUT, EObjFldDisplay.Default)]
        public EDocOutput fldINVINCL1_OUTPUT {
            get => m_fldINVINCL1_OUTPUT;
            set => SetObjPropValue(EField.fldINVINCL1_OUTPUT, ref m_fldINVINCL1_OUTPUT, value);
        }

        /// <summary>
        /// Id 123. A nullable DateTime.
        /// </summary>
        [ObjMember(EField.fldINVINCL1_STAMP, EBtonSegment.Value, EBtonValue.DateTime)]
        private DateTime? m_fldINVINCL1_STAMP;
        [ObjProperty(EField.fldINVINCL1_STAMP, EObjFldDisplay.Default)]
        public DateTime? fldINVINCL1_STAMP {
            get => m_fldINVINCL1_STAMP;
            set => SetObjPropValue(EField.fldINVINCL1_STAMP, ref m_fldINVINCL1_STAMP, value);
        }

        /// <summary>
        /// Id 124. An Int16 ETaxFormYear.
        /// </summary>
        [ObjMember(EField.fldINVINCL1_TAXYEAR, EBtonSegment.Value, EBtonValue.Int16)]
        private ETaxFormYear m_fldINVINCL1_TAXYEAR;
        [ObjProperty(EField.fldINVINCL1_TAXYEAR, EObjFldDisplay.Default)]
        public ETaxFormYear fldINVINCL1_TAXYEAR {
            get => m_fldINVINCL1_TAXYEAR;
            set => SetObjPropValue(EField.fldINVINCL1_TAXYEAR, ref m_fldINVINCL1_TAXYEAR, value);
        }

        /// <summary>
        /// Id 125. A nullable string.
        /// </summary>
        [ObjMember(EField.fldINVINCL1_XAMLNAT, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldINVINCL1_XAMLNAT;
        [ObjProperty(EField.fldINVINCL1_XAMLNAT, EObjFldDisplay.Default)]
        public string? fldINVINCL1_XAMLNAT {
            get => m_fldINVINCL1_XAMLNAT;
            set => SetObjPropValue(EField.fldINVINCL1_XAMLNAT, ref m_fldINVINCL1_XAMLNAT, value);
        }

        /// <summary>
        /// Id 126. A nullable string.
        /// </summary>
        [ObjMember(EField.fldINVINCL1_XAMLLEG, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldINVINCL1_XAMLLEG;
        [ObjProperty(EField.fldINVINCL1_XAMLLEG, EObjFldDisplay.Default)]
        public string? fldINVINCL1_XAMLLEG {
            get => m_fldINVINCL1_XAMLLEG;
            set => SetObjPropValue(EField.fldINVINCL1_XAMLLEG, ref m_fldINVINCL1_XAMLLEG, value);
        }

        /// <summary>
        /// Id 127, which ends INVINCL1.
        /// </summary>
        [ObjMember(EField.fldINVINCL1_DOCINFO, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldINVINCL1_DOCINFO;
        [ObjProperty(EField.fldINVINCL1_DOCINFO, EObjFldDisplay.Default)]
        public string? fldINVINCL1_DOCINFO {
            get => m_fldINVINCL1_DOCINFO;
            set => SetObjPropValue(EField.fldINVINCL1_DOCINFO, ref m_fldINVINCL1_DOCINFO, value);
        }

        /// <summary>
        /// Id 128. A Byte-encoded output setting.
        /// </summary>
        [ObjMember(EField.fldINVINCL2_OUTPUT, EBtonSegment.Value, EBtonValue.Byte)]
        private EDocOutput m_fldINVINCL2_OUTPUT;
        [ObjProperty(EField.fldINVINCL2_OUTPUT, EObjFldDisplay.Default)]
        public EDocOutput fldINVINCL2_OUTPUT {
            get => m_fldINVINCL2_OUTPUT;
            set => SetObjPropValue(EField.fldINVINCL2_OUTPUT, ref m_fldINVINCL2_OUTPUT, value);
        }

        /// <summary>
        /// Id 129. A nullable timestamp.
        /// </summary>
        [ObjMember(EField.fldINVINCL2_STAMP, EBtonSegment.Value, EBtonValue.DateTime)]
        private DateTime? m_fldINVINCL2_STAMP;
        [ObjProperty(EField.fldINVINCL2_STAMP, EObjFldDisplay.Default)]
        public DateTime? fldINVINCL2_STAMP {
            get => m_fldINVINCL2_STAMP;
            set => SetObjPropValue(EField.fldINVINCL2_STAMP, ref m_fldINVINCL2_STAMP, value);
        }

        /// <summary>
        /// Id 130. An Int16 tax year.
        /// </summary>
        [ObjMember(EField.fldINVINCL2_TAXYEAR, EBtonSegment.Value, EBtonValue.Int16)]
        private ETaxFormYear m_fldINVINCL2_TAXYEAR;
        [ObjProperty(EField.fldINVINCL2_TAXYEAR, EObjFldDisplay.Default)]
        public ETaxFormYear fldINVINCL2_TAXYEAR {
            get => m_fldINVINCL2_TAXYEAR;
            set => SetObjPropValue(EField.fldINVINCL2_TAXYEAR, ref m_fldINVINCL2_TAXYEAR, value);
        }

        /// <summary>
        /// Id 131. A nullable String.
        /// </summary>
        [ObjMember(EField.fldINVINCL2_XAMLNAT, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldINVINCL2_XAMLNAT;
        [ObjProperty(EField.fldINVINCL2_XAMLNAT, EObjFldDisplay.Default)]
        public string? fldINVINCL2_XAMLNAT {
            get => m_fldINVINCL2_XAMLNAT;
            set => SetObjPropValue(EField.fldINVINCL2_XAMLNAT, ref m_fldINVINCL2_XAMLNAT, value);
        }

        /// <summary>
        /// Id 132. A nullable String.
        /// </summary>
        [ObjMember(EField.fldINVINCL2_XAMLLEG, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldINVINCL2_XAMLLEG;
        [ObjProperty(EField.fldINVINCL2_XAMLLEG, EObjFldDisplay.Default)]
        public string? fldINVINCL2_XAMLLEG {
            get => m_fldINVINCL2_XAMLLEG;
            set => SetObjPropValue(EField.fldINVINCL2_XAMLLEG, ref m_fldINVINCL2_XAMLLEG, value);
        }

        /// <summary>
        /// Id 133, which ends INVINCL2.
        /// </summary>
        [ObjMember(EField.fldINVINCL2_DOCINFO, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldINVINCL2_DOCINFO;
        [ObjProperty(EField.fldINVINCL2_DOCINFO, EObjFldDisplay.Default)]
        public string? fldINVINCL2_DOCINFO {
            get => m_fldINVINCL2_DOCINFO;
            set => SetObjPropValue(EField.fldINVINCL2_DOCINFO, ref m_fldINVINCL2_DOCINFO, value);
        }

        /// <summary>
        /// Id 134. A Byte-encoded EDocOutput.
        /// </summary>
        [ObjMember(EField.fldINVINCL3_OUTPUT, EBtonSegment.Value, EBtonValue.Byte)]
        private EDocOutput m_fldINVINCL3_OUTPUT;
        [ObjProperty(EField.fldINVINCL3_OUTPUT, EObjFldDisplay.Default)]
        public EDocOutput fldINVINCL3_OUTPUT {
            get => m_fldINVINCL3_OUTPUT;
            set => SetObjPropValue(EField.fldINVINCL3_OUTPUT, ref m_fldINVINCL3_OUTPUT, value);
        }

        /// <summary>
        /// Id 135. A nullable DateTime.
        /// </summary>
        [ObjMember(EField.fldINVINCL3_STAMP, EBtonSegment.Value, EBtonValue.DateTime)]
        private DateTime? m_fldINVINCL3_STAMP;
        [ObjProperty(EField.fldINVINCL3_STAMP, EObjFldDisplay.Default)]
        public DateTime? fldINVINCL3_STAMP {
            get => m_fldINVINCL3_STAMP;
            set => SetObjPropValue(EField.fldINVINCL3_STAMP, ref m_fldINVINCL3_STAMP, value);
        }

        /// <summary>
        /// Id 136. An Int16 ETaxFormYear.
        /// </summary>
        [ObjMember(EField.fldINVINCL3_TAXYEAR, EBtonSegment.Value, EBtonValue.Int16)]
        private ETaxFormYear m_fldINVINCL3_TAXYEAR;
        [ObjProperty(EField.fldINVINCL3_TAXYEAR, EObjFldDisplay.Default)]
        public ETaxFormYear fldINVINCL3_TAXYEAR {
            get => m_fldINVINCL3_TAXYEAR;
            set => SetObjPropValue(EField.fldINVINCL3_TAXYEAR, ref m_fldINVINCL3_TAXYEAR, value);
        }

        /// <summary>
        /// Id 137. A nullable string.
        /// </summary>
        [ObjMember(EField.fldINVINCL3_XAMLNAT, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldINVINCL3_XAMLNAT;
        [ObjProperty(EField.fldINVINCL3_XAMLNAT, EObjFldDisplay.Default)]
        public string? fldINVINCL3_XAMLNAT {
            get => m_fldINVINCL3_XAMLNAT;
            set => SetObjPropValue(EField.fldINVINCL3_XAMLNAT, ref m_fldINVINCL3_XAMLNAT, value);
        }

        /// <summary>
        /// Id 138. A nullable string.
        /// </summary>
        [ObjMember(EField.fldINVINCL3_XAMLLEG, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldINVINCL3_XAMLLEG;
        [ObjProperty(EField.fldINVINCL3_XAMLLEG, EObjFldDisplay.Default)]
        public string? fldINVINCL3_XAMLLEG {
            get => m_fldINVINCL3_XAMLLEG;
            set => SetObjPropValue(EField.fldINVINCL3_XAMLLEG, ref m_fldINVINCL3_XAMLLEG, value);
        }

        /// <summary>
        /// Id 139, the last INVINCL member. The REMINDER slots continue at 140.
        /// </summary>
        [ObjMember(EField.fldINVINCL3_DOCINFO, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldINVINCL3_DOCINFO;
        [ObjProperty(EField.fldINVINCL3_DOCINFO, EObjFldDisplay.Default)]
        public string? fldINVINCL3_DOCINFO {
            get => m_fldINVINCL3_DOCINFO;
            set => SetObjPropValue(EField.fldINVINCL3_DOCINFO, ref m_fldINVINCL3_DOCINFO, value);
        }

        /// <summary>
        /// Id 140, the first REMINDER member. The output setting is stored as a Byte.
        /// </summary>
        [ObjMember(EField.fldREMINDER1_OUTPUT, EBtonSegment.Value, EBtonValue.Byte)]
        private EDocOutput m_fldREMINDER1_OUTPUT;
        [ObjProperty(EField.fldREMINDER1_OUTPUT, EObjFldDisplay.Default)]
        public EDocOutput fldREMINDER1_OUTPUT {
            get => m_fldREMINDER1_OUTPUT;
            set => SetObjPropValue(EField.fldREMINDER1_OUTPUT, ref m_fldREMINDER1_OUTPUT, value);
        }

        /// <summary>
        /// Id 141. A nullable DateTime, null until set.
        /// </summary>
        [ObjMember(EField.fldREMINDER1_STAMP, EBtonSegment.Value, EBtonValue.DateTime)]
        private DateTime? m_fldREMINDER1_STAMP;
        [ObjProperty(EField.fldREMINDER1_STAMP, EObjFldDisplay.Default)]
        public DateTime? fldREMINDER1_STAMP {
            get => m_fldREMINDER1_STAMP;
            set => SetObjPropValue(EField.fldREMINDER1_STAMP, ref m_fldREMINDER1_STAMP, value);
        }

        /// <summary>
        /// Id 142. An Int16 ETaxFormYear.
        /// </summary>
        [ObjMember(EField.fldREMINDER1_TAXYEAR, EBtonSegment.Value, EBtonValue.Int16)]
        private ETaxFormYear m_fldREMINDER1_TAXYEAR;
        [ObjProperty(EField.fldREMINDER1_TAXYEAR, EObjFldDisplay.Default)]
        public ETaxFormYear fldREMINDER1_TAXYEAR {
            get => m_fldREMINDER1_TAXYEAR;
            set => SetObjPropValue(EField.fldREMINDER1_TAXYEAR, ref m_fldREMINDER1_TAXYEAR, value);
        }

        /// <summary>
        /// Id 143. A nullable string.
        /// </summary>
        [ObjMember(EField.fldREMINDER1_XAMLNAT, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldREMINDER1_XAMLNAT;
        [ObjProperty(EField.fldREMINDER1_XAMLNAT, EObjFldDisplay.Default)]
        public string? fldREMINDER1_XAMLNAT {
            get => m_fldREMINDER1_XAMLNAT;
            set => SetObjPropValue(EField.fldREMINDER1_XAMLNAT, ref m_fldREMINDER1_XAMLNAT, value);
        }

        /// <summary>
        /// Id 144. A nullable string.
        /// </summary>
        [ObjMember(EField.fldREMINDER1_XAMLLEG, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldREMINDER1_XAMLLEG;
        [ObjProperty(EField.fldREMINDER1_XAMLLEG, EObjFldDisplay.Default)]
        public string? fldREMINDER1_XAMLLEG {
            get => m_fldREMINDER1_XAMLLEG;
            set => SetObjPropValue(EField.fldREMINDER1_XAMLLEG, ref m_fldREMINDER1_XAMLLEG, value);
        }

        /// <summary>
        /// Id 145, which ends REMINDER1.
        /// </summary>
        [ObjMember(EField.fldREMINDER1_DOCINFO, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldREMINDER1_DOCINFO;
        [ObjProperty(EField.fldREMINDER1_DOCINFO, EObjFldDisplay.Default)]
        public string? fldREMINDER1_DOCINFO {
            get => m_fldREMINDER1_DOCINFO;
            set => SetObjPropValue(EField.fldREMINDER1_DOCINFO, ref m_fldREMINDER1_DOCINFO, value);
        }

        /// <summary>
        /// Id 146. A Byte-encoded EDocOutput.
        /// </summary>
        [ObjMember(EField.fldREMINDER2_OUTPUT, EBtonSegment.Value, EBtonValue.Byte)]
        private EDocOutput m_fldREMINDER2_OUTPUT;
        [ObjProperty(EField.fldREMINDER2_OUTPUT, EObjFldDisplay.Default)]
        public EDocOutput fldREMINDER2_OUTPUT {
            get => m_fldREMINDER2_OUTPUT;
            set => SetObjPropValue(EField.fldREMINDER2_OUTPUT, ref m_fldREMINDER2_OUTPUT, value);
        }

        /// <summary>
        /// Id 147. A nullable timestamp.
        /// </summary>
        [ObjMember(EField.fldREMINDER2_STAMP, EBtonSegment.Value, EBtonValue.DateTime)]
        private DateTime? m_fldREMINDER2_STAMP;
        [ObjProperty(EField.fldREMINDER2_STAMP, EObjFldDisplay.Default)]
        public DateTime? fldREMINDER2_STAMP {
            get => m_fldREMINDER2_STAMP;
            set => SetObjPropValue(EField.fldREMINDER2_STAMP, ref m_fldREMINDER2_STAMP, value);
        }

        /// <summary>
        /// Id 148. An Int16 tax year.
        /// </summary>
        [ObjMember(EField.fldREMINDER2_TAXYEAR, EBtonSegment.Value, EBtonValue.Int16)]
        private ETaxFormYear m_fldREMINDER2_TAXYEAR;
        [ObjProperty(EField.fldREMINDER2_TAXYEAR, EObjFldDisplay.Default)]
        public ETaxFormYear fldREMINDER2_TAXYEAR {
            get => m_fldREMINDER2_TAXYEAR;
            set => SetObjPropValue(EField.fldREMINDER2_TAXYEAR, ref m_fldREMINDER2_TAXYEAR, value);
        }

        /// <summary>
        /// Id 149. A nullable String.
        /// </summary>
        [ObjMember(EField.fldREMINDER2_XAMLNAT, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldREMINDER2_XAMLNAT;
        [ObjProperty(EField.fldREMINDER2_XAMLNAT, EObjFldDisplay.Default)]
        public string? fldREMINDER2_XAMLNAT {
            get => m_fldREMINDER2_XAMLNAT;
            set => SetObjPropValue(EField.fldREMINDER2_XAMLNAT, ref m_fldREMINDER2_XAMLNAT, value);
        }

        /// <summary>
        /// Id 150. A nullable String.
        /// </summary>
        [ObjMember(EField.fldREMINDER2_XAMLLEG, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldREMINDER2_XAMLLEG;
        [ObjProperty(EField.fldREMINDER2_XAMLLEG, EObjFldDisplay.Default)]
        public string? fldREMINDER2_XAMLLEG {
            get => m_fldREMINDER2_XAMLLEG;
            set => SetObjPropValue(EField.fldREMINDER2_XAMLLEG, ref m_fldREMINDER2_XAMLLEG, value);
        }

        /// <summary>
        /// Id 151, which ends REMINDER2.
        /// </summary>
        [ObjMember(EField.fldREMINDER2_DOCINFO, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldREMINDER2_DOCINFO;
        [ObjProperty(EField.fldREMINDER2_DOCINFO, EObjFldDisplay.Default)]
        public string? fldREMINDER2_DOCINFO {
            get => m_fldREMINDER2_DOCINFO;
            set => SetObjPropValue(EField.fldREMINDER2_DOCINFO, ref m_fldREMINDER2_DOCINFO, value);
        }

        /// <summary>
        /// Id 152, the first REMINDER3 member. A Byte-encoded EDocOutput.
        /// </summary>
        [ObjMember(EField.fldREMINDER3_OUTPUT, EBtonSegment.Value, EBtonValue.Byte)]
        private EDocOutput m_fldREMINDER3_OUTPUT;
        [ObjProperty(EField.fldREMINDER3_OUTPUT, EObjFldDisplay.Default)]
        public EDocOutput fldREMINDER3_OUTPUT {
            get => m_fldREMINDER3_OUTPUT;
            set => SetObjPropValue(EField.fldREMINDER3_OUTPUT, ref m_fldREMINDER3_OUTPUT, value);
        }

        /// <summary>
        /// Id 153. A nullable DateTime.
        /// </summary>
        [ObjMember(EField.fldREMINDER3_STAMP, EBtonSegment.Value, EBtonValue.DateTime)]
        private DateTime? m_fldREMINDER3_STAMP;
        [ObjProperty(EField.fldREMINDER3_STAMP, EObjFldDisplay.Default)]
        public DateTime? fldREMINDER3_STAMP {
            get => m_fldREMINDER3_STAMP;
            set => SetObjPropValue(EField.fldREMINDER3_STAMP, ref m_fldREMINDER3_STAMP, value);
        }

        /// <summary>
        /// Id 154. An Int16 ETaxFormYear.
        /// </summary>
        [ObjMember(EField.fldREMINDER3_TAXYEAR, EBtonSegment.Value, EBtonValue.Int16)]
        private ETaxFormYear m_fldREMINDER3_TAXYEAR;
        [ObjProperty(EField.fldREMINDER3_TAXYEAR, EObjFldDisplay.Default)]
        public ETaxFormYear fldREMINDER3_TAXYEAR {
            get => m_fldREMINDER3_TAXYEAR;
            set => SetObjPropValue(EField.fldREMINDER3_TAXYEAR, ref m_fldREMINDER3_TAXYEAR, value);
        }

        /// <summary>
        /// Id 156 in the enum, not 155, because the enum lists another REMINDER3 member between
        /// TAXYEAR and XAMLNAT. This attribute and its property must keep naming
        /// fldREMINDER3_XAMLNAT rather than assuming the six-step pattern.
        /// </summary>
        [ObjMember(EField.fldREMINDER3_XAMLNAT, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldREMINDER3_XAMLNAT;
        [ObjProperty(EField.fldREMINDER3_XAMLNAT, EObjFldDisplay.Default)]
        public string? fldREMINDER3_XAMLNAT {
            get => m_fldREMINDER3_XAMLNAT;
            set => SetObjPropValue(EField.fldREMINDER3_XAMLNAT, ref m_fldREMINDER3_XAMLNAT, value);
        }

        /// <summary>
        /// Id 157. A nullable string.
        /// </summary>
        [ObjMember(EField.fldREMINDER3_XAMLLEG, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldREMINDER3_XAMLLEG;
        [ObjProperty(EField.fldREMINDER3_XAMLLEG, EObjFldDisplay.Default)]
        public string? fldREMINDER3_XAMLLEG {
            get => m_fldREMINDER3_XAMLLEG;
            set => SetObjPropValue(EField.fldREMINDER3_XAMLLEG, ref m_fldREMINDER3_XAMLLEG, value);
        }

        /// <summary>
        /// Id 158, the highest id used by any member of this class. A nullable string.
        /// </summary>
        [ObjMember(EField.fldREMINDER3_DOCINFO, EBtonSegment.Value, EBtonValue.String)]
        private string? m_fldREMINDER3_DOCINFO;
        [ObjProperty(EField.fldREMINDER3_DOCINFO, EObjFldDisplay.Default)]
        public string? fldREMINDER3_DOCINFO {
            get => m_fldREMINDER3_DOCINFO;
            // The final setter follows the same pattern as all the others, with the id and a ref
            // to the field passed to SetObjPropValue.
            set => SetObjPropValue(EField.fldREMINDER3_DOCINFO, ref m_fldREMINDER3_DOCINFO, value);
        }
    }
}
