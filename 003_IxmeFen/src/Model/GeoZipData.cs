/*
 * Holds one postal code entry: a country, zip code, city name and administrative codes and a name.
 * The entry is built from one tab-separated text record. Its properties change through
 * SetPropChanged rather than SetObjPropValue, and every member is in the Decor segment.
 */
using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;
using System;

#nullable disable
namespace IxmeFen.Model
{
  [RawStore(ERawStore.None, EObjEnum.GeoZipData)]
  public class GeoZipData : ObjData<GeoZipData>
  {
    /// <summary>
    /// The country is passed to the constructor; it is not read from the record.
    /// </summary>
    [ObjMember(GeoZipData.EField.Country, EBtonSegment.Decor, EBtonValue.Int32)]
    private ECountry m_country;
    /// <summary>
    /// Sorted with duplicates allowed, so several entries may share a zip code or a city name.
    /// </summary>
    [ObjIndex(EIndexType.SortDuplicate)]
    [ObjMember(GeoZipData.EField.ZipCode, EBtonSegment.Decor, EBtonValue.String)]
    private string m_zipCode;
    [ObjIndex(EIndexType.SortDuplicate)]
    [ObjMember(GeoZipData.EField.CityName, EBtonSegment.Decor, EBtonValue.String)]
    private string m_cityName;
    [ObjMember(GeoZipData.EField.AdmCode1, EBtonSegment.Decor, EBtonValue.String)]
    private string m_admCode1;
    [ObjMember(GeoZipData.EField.AdmName3, EBtonSegment.Decor, EBtonValue.String)]
    private string m_admName3;
    [ObjMember(GeoZipData.EField.AdmCode3, EBtonSegment.Decor, EBtonValue.String)]
    private string m_admCode3;

    public enum EField
    {
      LastDefault = 31, // 0x0000001F
      Country = 32, // 0x00000020
      ZipCode = 33, // 0x00000021
      CityName = 34, // 0x00000022
      AdmCode1 = 35, // 0x00000023
      AdmName3 = 36, // 0x00000024
      AdmCode3 = 37, // 0x00000025
    }

    public enum ERelation
    {
      None,
    }

    static GeoZipData()
    {
    }

    public GeoZipData()
    {
    }

    public GeoZipData(byte[] rawBytes)
    {
    }

    /// <summary>
    /// Splits on tabs and needs at least 12 parts. A blank record, or one with fewer than 12 parts,
    /// returns with nothing set, not even Country or RecKEY. Otherwise parts 1, 2 and 4 fill
    /// ZipCode, CityName and AdmCode1, and only when loadAllFields is true do parts 7 and 8 fill
    /// AdmName3 and AdmCode3. For example, a 12-part line with loadAllFields false leaves AdmName3
    /// null.
    /// </summary>
    public GeoZipData(ECountry country, string record, int recKey, bool loadAllFields)
    {
      if (string.IsNullOrWhiteSpace(record))
        return;
      string[] strArray = record.Split("\t".ToCharArray());
      if (strArray.Length < 12)
        return;
      Country = country;
      RecKEY = recKey;
      ZipCode = strArray[1];
      CityName = strArray[2];
      AdmCode1 = strArray[4];
      if (!loadAllFields)
        return;
      AdmName3 = strArray[7];
      AdmCode3 = strArray[8];
    }

    [ObjProperty(GeoZipData.EField.Country, EObjFldDisplay.Default)]
    public ECountry Country
    {
      get => m_country;
      set => SetPropChanged(ref m_country, value);
    }

    [ObjProperty(GeoZipData.EField.ZipCode, EObjFldDisplay.Default)]
    public string ZipCode
    {
      get => m_zipCode;
      set => SetPropChanged(ref m_zipCode, value);
    }

    [ObjProperty(GeoZipData.EField.CityName, EObjFldDisplay.Default, IsCultureText = true)]
    public string CityName
    {
      get => m_cityName;
      set => SetPropChanged(ref m_cityName, value);
    }

    [ObjProperty(GeoZipData.EField.AdmCode1, EObjFldDisplay.Default, IsCultureText = true)]
    public string AdmCode1
    {
      get => m_admCode1;
      set => SetPropChanged(ref m_admCode1, value);
    }

    [ObjProperty(GeoZipData.EField.AdmName3, EObjFldDisplay.Default, IsCultureText = true)]
    public string AdmName3
    {
      get => m_admName3;
      set => SetPropChanged(ref m_admName3, value);
    }

    [ObjProperty(GeoZipData.EField.AdmCode3, EObjFldDisplay.Default, IsCultureText = true)]
    public string AdmCode3
    {
      get => m_admCode3;
      set => SetPropChanged(ref m_admCode3, value);
    }

  }
}
