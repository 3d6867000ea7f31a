using IxmeFen.ICT;
using IxmeFen.WpfTax;

namespace IxmeFen.eZH {

    /// <summary>eCH-0007 (version 6) municipality, as the declaration names the last tax municipality.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="swissMunicipalityType", Namespace="http://www.ech.ch/xmlns/eCH-0007-f/6")]
    public class swissMunicipalityType2 {
        
        public int municipalityId;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool municipalityIdSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string municipalityName;
        
        public cantonAbbreviationType cantonAbbreviation;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cantonAbbreviationSpecified;

        /// <summary>The municipality of the cell's BFS number.</summary>
        public static swissMunicipalityType2 Create(ITaxCell municipalityCell)
            => new swissMunicipalityType2 { municipalityId = municipalityCell.Int32Val, municipalityIdSpecified = true };
    }
}
