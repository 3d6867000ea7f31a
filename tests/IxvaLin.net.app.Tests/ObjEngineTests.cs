/*
 * Tests how objects round-trip through the Bton binary format and how ObjData records track,
 * validate and describe their fields. BtonWriterTests writes a Poco field by field with
 * BtonFactory, then reads it back through a resolver that supplies the instances. ObjDataTests
 * puts records through edit, revert, clone, segment writes and validation, and reads the metadata
 * that attributes build. Further tests cover reference tracking, time arithmetic, two-level
 * grouping and indexed joins on ObjList. Tests share no state except the validator KeyRec
 * registers once in its static constructor.
 */
using System.Collections;
using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;

namespace IxvaLin.net.app.Tests;

public class BtonWriterTests
{
    // A plain object written field by field, with one field of each kind.
    class Poco : IPocoSerialize
    {
        /// <summary>
        /// Index i holds field id i+1, so Values lines up with Tags one to one.
        /// </summary>
        public object[] Values = new object[Tags.Length];
        /// <summary>
        /// Holds one entry per field: the value tag, then for containers the content kind and the
        /// element tag. The last three entries are an Int32 array, a dictionary with String values,
        /// and an array of nested containers.
        /// </summary>
        public static readonly (EBtonValue Tag, EBtonContent Content, EBtonValue Sub)[] Tags =
        [
            (EBtonValue.String, 0, 0), (EBtonValue.Bytes, 0, 0), (EBtonValue.Boolean, 0, 0), (EBtonValue.SByte, 0, 0),
            (EBtonValue.Byte, 0, 0), (EBtonValue.Int16, 0, 0), (EBtonValue.UInt16, 0, 0), (EBtonValue.Int32, 0, 0),
            (EBtonValue.Int32, 0, 0), (EBtonValue.Int32, 0, 0), (EBtonValue.Int64, 0, 0), (EBtonValue.UInt32, 0, 0),
            (EBtonValue.Single, 0, 0), (EBtonValue.Double, 0, 0), (EBtonValue.Money01, 0, 0), (EBtonValue.MoneyNano, 0, 0),
            (EBtonValue.Guid, 0, 0), (EBtonValue.DateOnly, 0, 0), (EBtonValue.TimeOnly, 0, 0), (EBtonValue.DateStamp, 0, 0),
            (EBtonValue.NullableBoolean, 0, 0), (EBtonValue.Container, EBtonContent.Array, EBtonValue.Int32),
            (EBtonValue.Container, EBtonContent.Dict, EBtonValue.String), (EBtonValue.Container, EBtonContent.Array, EBtonValue.Container),
        ];
        /// <summary>
        /// Field ids run from 1 so that 0 is free for the field addressed by name, which always
        /// carries the constant "by name". The list is then filtered by HasValue.
        /// </summary>
        public WriteFld[] GetFldElements() => Tags.Select((t, i) => new WriteFld(i + 1, null, t.Tag, false, Values[i], EBtonSegment.Value, t.Content, t.Sub, EBtonValue.Int32))
                                                  .Append(new WriteFld(0, "Name", EBtonValue.String, false, "by name")).Where(f => f.HasValue).ToArray();
        /// <summary>
        /// Mirrors the i+1 numbering above, so a field id read back lands at the index it was
        /// written from.
        /// </summary>
        public bool SetFldValue(int fieldId, object newValue) { Values[fieldId - 1] = newValue; return true; }
        /// <summary>
        /// Ignores the name and always sets Name, since only one field is written by name.
        /// </summary>
        public bool SetFldValue(string fieldName, object newValue) { Name = (string)newValue; return true; }
        public string Name;
        public int GetObjTypeId() => 7;
        public int GetObjFamilyId() => 0;
    }

    /// <summary>
    /// Creates whatever the reader needs without looking at typeInfo: every entity is a Poco and
    /// every array is filled with fresh Pocos. A read that needs CreateDict throws
    /// NotSupportedException.
    /// </summary>
    class PocoResolver : IBtonResolver
    {
        public object CreateEntity(IBtonInfo typeInfo) => new Poco();
        public IList CreateArray(IBtonInfo typeInfo, int count) => Enumerable.Range(0, count).Select(_ => new Poco()).ToArray();
        public IList[] CreateDict(IBtonInfo typeInfo, int count) => throw new NotSupportedException();
    }

    [Fact]
    public void EachValueKindAndContainerReadsBackAsWritten()
    {
        // Only index 7 is set, so the nested entity writes one Int32 field besides its name.
        var inner = new Poco();
        inner.Values[7] = 5;
        var poco = new Poco();
        // Ordered exactly as Tags. The three Int32 slots take 7, -70000 and 1_000_000, values of
        // different sizes, and index 20 gives the NullableBoolean a plain false.
        object[] values =
        [
            "Zürich", new byte[] { 1, 2, 255 }, true, (sbyte)-3, (byte)200, (short)-1234, (ushort)60000, 7,
            -70000, 1_000_000, 123_456L, 4_000_000_000u, 1.5f, -2.25, -1234.56m, 0.000000001m,
            Guid.NewGuid(), new DateOnly(2024, 12, 31), new TimeOnly(23, 59, 58), new DateTime(2024, 2, 29, 13, 14, 15),
            false, new[] { 3, -1, 70000 }, new Dictionary<int, string> { [1] = "a", [300] = "b" }, new[] { inner },
        ];
        values.CopyTo(poco.Values, 0);

        byte[] raw = BtonFactory.WriteEntityPackage(poco);
        // The resolver is needed because the package must create both the root Poco and the Poco
        // inside the container array.
        var back = BtonFactory.ReadPackage<Poco>(raw, EBtonOutput.Object, new PocoResolver());

        // The first 21 values are scalars and compare with Equals; the containers come back as
        // arrays and need typed casts.
        for (int i = 0; i < 21; i++)
            Assert.Equal(values[i], back.Values[i]);
        Assert.Equal(new[] { 3, -1, 70000 }, (int[])back.Values[21]);
        // A dictionary reads back as two parallel lists, keys at 0 and values at 1, so key 300
        // pairs with "b".
        var dict = (IList[])back.Values[22];
        Assert.Equal(new[] { 1, 300 }, (int[])dict[0]);
        Assert.Equal(new[] { "a", "b" }, (string[])dict[1]);
        // The nested entity was made by the resolver and kept its single field.
        Assert.Equal(5, ((Poco)((IList)back.Values[23])[0]).Values[7]);
        Assert.Equal("by name", back.Name);

        // a compressed root list, its tag taken from the items
        var list = Enumerable.Range(0, 500).Select(i => i % 7).ToList();
        // EBtonValue.Any lets the writer take the element tag from the items. The 500 values only
        // cycle through 0 to 6, so the zipped package comes in under 500 bytes.
        byte[] zipped = BtonFactory.WriteArrayPackage(list, EBtonValue.Any, EBtonZip.ZipOn);
        Assert.True(zipped.Length < 500);
        Assert.Equal(list, BtonFactory.ReadPackage<IList>(zipped).Cast<int>());
    }

    [Fact]
    public void AnEntityTheReaderCannotMakeFailsTheReadInsteadOfReadingAsNull()
    {
        byte[] raw = BtonFactory.WriteEntityPackage(new Poco());
        // The reader is given no resolver, so it cannot create the Poco the package names.
        Assert.ThrowsAny<Exception>(() => BtonFactory.ReadPackage<Poco>(raw));   // no resolver knows the type
    }
}

public class ObjDataTests
{
    [RawStore(ERawStore.None, EObjEnum.Test9)]
    class KeyRec : ObjData<KeyRec>
    {
        /// <summary>
        /// Numbering continues after LastDefault = 31, so fldKEY is 32 and fldSINCE is 33; the
        /// metadata test checks 32.
        /// </summary>
        public new enum EField { LastDefault = 31, fldKEY, fldSINCE }

        /// <summary>
        /// The default comes from EDefObject.CurDateOnly; the metadata test expects today's date.
        /// </summary>
        [EFldDefault(typeof(EDefObject), nameof(EDefObject.CurDateOnly))]
        [ObjMember(EField.fldSINCE, EBtonSegment.Value, EBtonValue.DateOnly)]
        private DateOnly m_fldSINCE;

        [ObjIndex(EIndexType.SortUnique)]
        [ObjMember(EField.fldKEY, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldKEY = string.Empty;

        /// <summary>
        /// The flag true makes the key mandatory, and args[1] is the incoming value. An empty
        /// string passes All vacuously, so the error on "" comes from the mandatory rule, not the
        /// predicate.
        /// </summary>
        static KeyRec() => AddValidator(EObjEnum.Test9, EField.fldKEY, true, (obj, args) => ((string)args[1]).All(char.IsLetterOrDigit), "err_Key");

        [ObjProperty(EField.fldKEY)]
        public string fldKEY { get => m_fldKEY; set => SetObjPropValue(EField.fldKEY, ref m_fldKEY, value); }
    }

    [Fact]
    public void RecordTracksChangesRevertsAndClonesThroughItsBtonForm()
    {
        var frm = new TaxFrmData { fldFRMYEAR = (ETaxFormYear)2023, fldFRMDATA = [1, 2, 3], RecKEY = 12, RecGUID = Guid.NewGuid() };
        // A record can be rebuilt from its Value segment alone: key, guid and object kind come
        // back, and the unset fldPDFDATA stays null.
        var back = new TaxFrmData(frm.WriteBtonTag(EBtonSegment.Value));
        Assert.Equal(frm.fldFRMYEAR, back.fldFRMYEAR);
        Assert.Equal(frm.fldFRMDATA, back.fldFRMDATA);
        Assert.Equal((12, frm.RecGUID, EObjEnum.TaxFrmData), (back.RecKEY, back.RecGUID, back.ObjView.ObjEnum));
        Assert.Null(back.fldPDFDATA);

        // Sets the baseline that IsDirty, IsChanged and RevertChanges compare against.
        back.FinalizeObjInit();
        Assert.False(back.IsDirty);
        back.fldFRMYEAR = (ETaxFormYear)2024;
        // Setting the value back leaves the record dirty because it was touched, but not changed,
        // since the value equals the baseline again.
        back.fldFRMYEAR = (ETaxFormYear)2023;
        Assert.True(back.IsDirty);
        Assert.False(back.IsChanged);

        back.fldFRMYEAR = (ETaxFormYear)2024;
        back.fldFRMDATA = [9];
        Assert.True(back.IsChanged);
        // the written form follows the change, not the bag read before it
        Assert.Equal((ETaxFormYear)2024, new TaxFrmData(back.WriteBtonTag(EBtonSegment.Value)).fldFRMYEAR);

        var clone = back.CreateClone<TaxFrmData>();
        // The clone owns a separate byte array, so writing into it leaves the source's 9
        // untouched.
        clone.fldFRMDATA[0] = 7;
        Assert.Equal(9, back.fldFRMDATA[0]);

        // Restores the baseline values 2023 and {1, 2, 3} and clears both flags.
        back.RevertChanges();
        Assert.Equal((ETaxFormYear)2023, back.fldFRMYEAR);
        Assert.Equal(new byte[] { 1, 2, 3 }, back.fldFRMDATA);
        Assert.False(back.IsDirty || back.IsChanged);
    }

    [Fact]
    public void SegmentsWriteOnlyTheirMembers()
    {
        var zip = new GeoZipData(ECountry.CH, "CH\t8001\tZürich\t\tZH\tZH\t\t\t\t47.3\t8.5\t4", 3, true);
        var plain = new GeoZipData();
        // The Value segment carries RecKEY but not the zip code; the Decor segment carries zip,
        // city and country.
        plain.ReadBtonTag(zip.WriteBtonTag(EBtonSegment.Value));
        Assert.Equal(3, plain.RecKEY);
        Assert.Null(plain.ZipCode);

        var decor = new GeoZipData();
        decor.ReadBtonTag(zip.WriteBtonTag(EBtonSegment.Decor));
        Assert.Equal(("8001", "Zürich", ECountry.CH), (decor.ZipCode, decor.CityName, decor.Country));
    }

    [Fact]
    public void FieldRulesAndKeysComeFromTheAttributes()
    {
        var rec = new KeyRec { fldKEY = "A1" };
        Assert.False(rec.IsError);
        rec.fldKEY = "A-1";
        Assert.True(rec.IsError);
        Assert.Equal(new[] { "err_Key" }, rec.GetErrors(nameof(KeyRec.fldKEY)).Cast<string>());
        rec.fldKEY = "";
        Assert.True(rec.IsError); // mandatory
        rec.fldKEY = "B2";
        Assert.False(rec.IsError);

        var info = ObjInfo<KeyRec>.Current;
        var key = (ObjFieldInfo<KeyRec>)info.GetFieldInfo(KeyRec.EField.fldKEY);
        Assert.Equal((EIndexType.SortUnique, "fldKEY", 32), (key.MetaIndex.IndexType, key.PropertyName, key.FieldId));
        var since = (ObjFieldInfo<KeyRec>)info.GetFieldInfo(KeyRec.EField.fldSINCE);
        Assert.Equal(DateOnly.FromDateTime(DateTime.Today), since.MetaDefault.GetValue());
        // RecCULTURE belongs to no segment.
        Assert.Equal(EBtonSegment.None, ((ObjFieldInfo<KeyRec>)info.GetFieldInfo(ERecordFld.RecCULTURE)).ObjSegment);
    }
    [Fact]
    public void EditWithoutChangeLeavesTheRecordCleanAndSilent()
    {
        var frm = new TaxFrmData { fldFRMYEAR = (ETaxFormYear)2023 };
        frm.FinalizeObjInit();
        var told = new List<string>();
        frm.PropertyChanged += (_, e) => told.Add(e.PropertyName);
        var year = (ObjFieldInfo<TaxFrmData>)TaxFrmData.StaticInfo.GetFieldInfo(TaxFrmData.EField.fldFRMYEAR);

        frm.BeginEdit();
        // The decimal 2024m is converted into the field's enum type.
        year.SetObjPropValueCasted(frm, 2024m);   // a grid total (decimal) into the field's own type
        // EndEdit(false, false) takes the edited value as the new baseline without raising
        // PropertyChanged, so RevertChanges afterwards keeps 2024.
        frm.EndEdit(false, false);
        Assert.Equal(((ETaxFormYear)2024, false, false), (frm.fldFRMYEAR, frm.IsDirty, frm.IsChanged));
        Assert.Empty(told);
        frm.RevertChanges();
        Assert.Equal((ETaxFormYear)2024, frm.fldFRMYEAR);

        frm.BeginEdit();
        frm.fldFRMYEAR = (ETaxFormYear)2025;
        // EndEdit(true, true) marks the record changed and raises one PropertyChanged with an
        // empty name for the whole record.
        frm.EndEdit(true, true);
        Assert.True(frm.IsChanged);
        Assert.Equal([""], told);
    }

    [Fact]
    public void ListEntryEditedInPlaceMakesItsRecordChanged()
    {
        var prs = new AdrPrsData();
        prs.AddMsgItem(new AdrMsgAssign { fldADDRESS = "a@example.ch" });
        prs.FinalizeObjInit();

        prs.fldMSGASSIGNS[0].fldADDRESS = "b@example.ch";
        // Assigning the same entries back makes the record compare their content with the
        // baseline. Restoring the old address therefore clears IsChanged.
        prs.fldMSGASSIGNS = [.. prs.fldMSGASSIGNS];   // the editor puts the same entries back (SyncAssignsMsg)
        Assert.True(prs.IsChanged);
        prs.fldMSGASSIGNS[0].fldADDRESS = "a@example.ch";
        Assert.False(prs.IsChanged);
    }

    [Fact]
    public void ReferencesThatChangedNeedAnUpdate()
    {
        var frm = new TaxFrmData { RecKEY = 3 };
        // An update is needed when the two reference lists differ: [1] against [1, 2] needs one,
        // [1] against [1] does not.
        Assert.True(new ObjRefTrack(frm, [1], [1, 2]).NeedUpdate());
        Assert.False(new ObjRefTrack(frm, [1], [1]).NeedUpdate());
    }

    [Fact]
    public void TimesAddAsHoursAndMinutes()
    {
        // The digits after the point are minutes: 8h50 + 20 min = 9h10 = 9.10, and 1h45 + 2h30 =
        // 4h15 = 4.15.
        Assert.Equal(9.10m, 8.50m.AddAsMinutes(0.20m));
        Assert.Equal(4.15m, 1.45m.AddAsMinutes(2.30m));
    }

    [Fact]
    public void RowsGroupedOnTwoLevelsFlattenToEachRowOnce()
    {
        var rows = new List<(string City, int Amount)> { ("Bern", 10), ("Aarau", 5), ("Bern", 30) };
        // Groups keep the order in which their keys first appear, so both Bern rows come before
        // Aarau.
        Assert.Equal([("Bern", 10), ("Bern", 30), ("Aarau", 5)], rows.GroupByMany(r => r.City, r => r.Amount).ToFlatList());
    }

    [Fact]
    public void IndexedJoinAndFilterOnAHashedKeyFindTheirRows()
    {
        var accounts = new ObjList<FinAccData>(0, false, true);
        accounts.InitDataList([new FinAccData { keyFINVAT = 1, RecGUID = Guid.NewGuid() }, new FinAccData { keyFINVAT = 2, RecGUID = Guid.NewGuid() }]);
        var items = new ObjList<SalEqpData>(0, false, true);
        items.InitDataList([new SalEqpData { keyFINVAT = 1, RecGUID = Guid.NewGuid() }]);
        var joined = items.Join(accounts, eqp => eqp.keyFINVAT, acc => acc.keyFINVAT, (eqp, acc) => acc).ToList();
        Assert.Equal(1, Assert.Single(joined).keyFINVAT);
        // The second argument true makes Where filter through the list's index.
        Assert.Equal(2, Assert.Single(accounts.Where<FinAccData>(acc => acc.keyFINVAT != 1, true)).keyFINVAT);
        // the guid index finds nothing for a guid that no row has
        var unknown = Guid.NewGuid();
        Assert.Empty(accounts.Where<FinAccData>(acc => acc.RecGUID == unknown, true));
    }
}
