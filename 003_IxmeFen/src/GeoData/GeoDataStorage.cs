using IxmeFen.Model;

namespace IxmeFen.GeoData
{
    /// <summary>
    /// The Swiss postcodes with their places, cantons and municipalities (BFS numbers), read from
    /// GeoZipCH.txt that ships in this assembly (tab-separated postcode lines as GeoZipData reads them).
    /// </summary>
    public static class GeoDataStorage
    {
        private static GeoZipData[] s_zipCH;
        private static GeoZipData[] ZipCH => s_zipCH ??= TaxRateStorage.ReadTable("GeoZipCH.txt")
            .Select((f, i) => new GeoZipData(ECountry.CH, f[0], i + 1, true)).ToArray();

        /// <summary>The first place of the municipality with this BFS number; null where none.</summary>
        public static GeoZipData FindCityByBfsCH(string bfsNumber)
        {
            return ZipCH.FirstOrDefault(z => z.AdmCode3 == bfsNumber);
        }

        /// <summary>The first place of this name (case ignored); null where none or not a Swiss one.</summary>
        public static GeoZipData FindFirstCity(ECountry country, string cityName)
        {
            return country == ECountry.CH ? ZipCH.FirstOrDefault(z => string.Equals(z.CityName, cityName, StringComparison.OrdinalIgnoreCase)) : null;
        }
    }
}
