using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
using IxmeFen.WpfTax;

namespace IxmeFen.eZH
{
    [Serializable]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
    public class taxAmountType
    {
        public cantonExtensionType cantonExtension;
        [XmlElement(DataType = "integer")]
        public string cantonalTax;
        [XmlElement(DataType = "integer")]
        public string federalTax;

        [XmlIgnore]
        public bool IsUsed
        {
            get { return cantonalTax.IsUsed() ||  federalTax.IsUsed(); }
        }

        public static taxAmountType Create(FrmItm frmItm, bool allowNull = false)
        {
            var ret = Create(frmItm.CCol, frmItm.SCol, frmItm.FCol, allowNull);
            return ret;
        }

        public static taxAmountType Create(ITaxCell sVal, ITaxCell fVal, bool allowNull = false)
        {
            var ret = Create(null, sVal, fVal, allowNull);
            return ret;
        }

        public static taxAmountType Create(ITaxCell colC, ITaxCell colS, ITaxCell colF, bool allowNull = false)
        {
            taxAmountType taxAmount = new taxAmountType();
            // teils ist der Kantonswert nicht an der erwarteten Position sondern in der Gemeindespalte
            // Gemeinde wird dann ignoriert/auf leer gesetzt.
            if (colS != null)
                taxAmount.cantonalTax = colS.GetXmlIntString(allowNull);
            else if (colC != null && colF == null) 
                taxAmount.cantonalTax = colC?.GetXmlIntString(allowNull);
            if (colF != null) 
                taxAmount.federalTax  = colF?.GetXmlIntString(allowNull);
            else if (colC != null && colS == null) 
                taxAmount.federalTax  = colC?.GetXmlIntString(allowNull);

            if (!taxAmount.IsUsed) return null;
            return taxAmount;
        }

        public static taxAmountType Create(int valS, int valF, bool allowNull = false)
        {
            taxAmountType taxAmount = new taxAmountType();

            if (valS != 0 | allowNull)
                taxAmount.cantonalTax = valS.ToString();
            if (valF != 0 | allowNull)
                taxAmount.federalTax = valF.ToString();

            if (!taxAmount.IsUsed) return null;
            return taxAmount;
        }
    }
}
