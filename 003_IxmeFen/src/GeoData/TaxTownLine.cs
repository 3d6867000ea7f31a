using System.Globalization;
using IxmeFen.WpfControls;

namespace IxmeFen.GeoData
{
    /// <summary>
    /// A municipality that a postcode reaches, with the share (percent) of the postcode that lies
    /// in it: "Zip;Share;Canton;BFS;Name;;" (the two last fields are empty).
    /// </summary>
    public class TaxTownLine : IEnumItem
    {
        public object ItemVal { get; set; }
        public int ItemKey { get; set; }
        public string ItemName { get; set; }
        public int ZipCode { get; }
        public double PrcTown { get; }
        public string Canton { get; }

        public TaxTownLine(string line) : this(line.Split(';')) { }

        public TaxTownLine(string[] fld)
        {
            ZipCode = int.Parse(fld[0]);
            PrcTown = double.Parse(fld[1], CultureInfo.InvariantCulture);
            Canton = fld[2];
            ItemKey = int.Parse(fld[3]);
            ItemVal = ItemKey;
            ItemName = fld[4];
        }
    }
}
