using IxmeFen.WpfControls;

namespace IxmeFen.GeoData
{
    /// <summary>
    /// The municipalities of each postcode by year, read from the table TaxTown.txt that ships in
    /// this assembly (Year;Zip;Share;Canton;BFS;Name;;).
    /// </summary>
    public class TaxTownStorage
    {
        public static TaxTownStorage Current => s_current ??= new TaxTownStorage();
        private static TaxTownStorage s_current;

        private readonly Dictionary<(int, int), TaxTownLine[]> m_towns;

        private TaxTownStorage()
        {
            m_towns = TaxRateStorage.ReadTable("TaxTown.txt")
                .Select(f => (Year: int.Parse(f[0]), Line: new TaxTownLine(f[1..])))
                .GroupBy(t => (t.Year, t.Line.ZipCode))
                .ToDictionary(g => g.Key, g => g.Select(t => t.Line).ToArray());
        }

        /// <summary>The municipalities of a postcode in a year, in the table's order; empty where it has none.</summary>
        public IEnumItem[] GetBFSTowns(int year, int zipCode)
        {
            return m_towns.TryGetValue((year, zipCode), out var lines) ? lines : [];
        }

        /// <summary>
        /// The municipalities of a year whose postcode starts with the same zipDigits digits (with 2,
        /// 8457 finds every 84xx postcode): the wider search when a postcode itself yields nothing.
        /// </summary>
        public IEnumItem[] GetBFSTowns(int year, int zipCode, int zipDigits)
        {
            string zipHead = zipCode.ToString().Left(zipDigits);
            return m_towns.Where(t => t.Key.Item1 == year && t.Key.Item2.ToString().StartsWith(zipHead))
                .SelectMany(t => t.Value).ToArray();
        }
    }
}
