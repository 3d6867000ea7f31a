using System.IO;
using System.Text;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// A string writer that reports UTF-8, so an XmlWriter over it declares encoding="utf-8" (the
    /// eCH-0119 message is sent as UTF-8).
    /// </summary>
    public class Utf8StringWriter : StringWriter
    {
        public override Encoding Encoding => Encoding.UTF8;
    }
}
