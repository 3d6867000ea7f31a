using System.Globalization;
using IxmeFen.WpfControls;

namespace IxmeFen.GeoData
{
    /// <summary>A municipality (or one of its congregations, Part > 0) of a canton's rate table for one year.</summary>
    public class TaxRateLine : IEnumItem
    {
        public object ItemVal { get; set; }
        public int ItemKey { get; set; }
        public string ItemName { get; set; }
        public int Part { get; }
        /// <summary>Percent of the simple state tax: reformed, catholic and christ-catholic church,
        /// municipal, municipal with the church rate of legal persons.</summary>
        public double[] Rates { get; }

        public TaxRateLine(string[] fld)
        {
            ItemKey = int.Parse(fld[2]);
            ItemVal = ItemKey;
            Part = int.Parse(fld[3]);
            ItemName = fld[4];
            Rates = fld[5..10].Select(r => double.Parse(r, CultureInfo.InvariantCulture)).ToArray();
        }
    }

    /// <summary>
    /// The municipalities' tax rates by canton and year, read from the table TaxRate.txt that ships
    /// in this assembly (Canton;Year;BFS;Part;Name;Reformed;Catholic;ChristCatholic;Municipal;MunicipalCorp).
    /// </summary>
    public class TaxRateStorage
    {
        public static TaxRateStorage Current => s_current ??= new TaxRateStorage();
        private static TaxRateStorage s_current;

        private readonly Dictionary<(EAdm1CH, int), TaxRateLine[]> m_years;

        private TaxRateStorage()
        {
            m_years = ReadTable("TaxRate.txt")
                .GroupBy(f => (Enum.Parse<EAdm1CH>(f[0]), int.Parse(f[1])))
                .ToDictionary(g => g.Key, g => g.Select(f => new TaxRateLine(f)).ToArray());
        }

        /// <summary>The municipalities of a canton for a year by name; empty where the year has no table.</summary>
        public IEnumItem[] GetBFSList(EAdm1CH canton, int year)
        {
            return m_years.TryGetValue((canton, year), out var lines)
                ? lines.Where(l => l.Part == 0).OrderBy(l => l.ItemName, StringComparer.CurrentCulture).ToArray<IEnumItem>()
                : [];
        }

        /// <summary>The rates of a municipality (of its congregation where one is given and listed); null where
        /// the year or the municipality is not in the table.</summary>
        public double[] GetBFSRates(EAdm1CH canton, int year, int bfsNumber, int congregation = 0)
        {
            if (!m_years.TryGetValue((canton, year), out var lines))
            {
                return null;
            }
            var line = lines.FirstOrDefault(l => l.ItemKey == bfsNumber && l.Part == congregation)
                ?? lines.FirstOrDefault(l => l.ItemKey == bfsNumber && l.Part == 0);
            return line?.Rates;
        }

        /// <summary>The fields of the lines of a table of this folder that ships in the assembly (';' starts a comment).</summary>
        internal static IEnumerable<string[]> ReadTable(string fileName)
        {
            using var stream = typeof(TaxRateStorage).Assembly.GetManifestResourceStream($"IxmeFen.GeoData.{fileName}");
            using var reader = new StreamReader(stream);
            var rows = new List<string[]>();
            for (string line; (line = reader.ReadLine()) != null;)
            {
                if (line.Length > 0 && line[0] != ';')
                {
                    rows.Add(line.Split(';'));
                }
            }
            return rows;
        }
    }
}
