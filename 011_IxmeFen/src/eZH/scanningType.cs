namespace IxmeFen.eZH {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public partial class scanningType {
        
        public bool minSet;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minSetSpecified;
        
        public bool defaultValues;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool defaultValuesSpecified;
        
        public scanningTypeFileTyp fileTyp;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fileTypSpecified;
        
        public scanningTypeOpCode opCode;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool opCodeSpecified;
        
        public string sender;
        
        public scanningTypeNachrichtenTyp nachrichtenTyp;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nachrichtenTypSpecified;
        
        public string erstellungsdatum;
        
        public string batchId;
        
        public string postInDate;
        
        public string scanDate;
        
        public string scanTime;
        
        public string processName;
        
        public string formularID;
        
        [System.Xml.Serialization.XmlElementAttribute("R0-60001-0")]
        public bool R0600010;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R0600010Specified;
        
        [System.Xml.Serialization.XmlElementAttribute("R0-60005-0")]
        public bool R0600050;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R0600050Specified;
        
        [System.Xml.Serialization.XmlElementAttribute("R0-48500-0")]
        public string R0485000;
        
        [System.Xml.Serialization.XmlElementAttribute("R0-48501-0")]
        public string R0485010;
        
        [System.Xml.Serialization.XmlElementAttribute("R0-398-1")]
        public string R03981;
        
        [System.Xml.Serialization.XmlElementAttribute("R0-390-1")]
        public string R03901;
        
        [System.Xml.Serialization.XmlElementAttribute("R0-398-2")]
        public string R03982;
        
        [System.Xml.Serialization.XmlElementAttribute("R0-390-2")]
        public string R03902;
        
        [System.Xml.Serialization.XmlElementAttribute("R0-498-1")]
        public string R04981;
        
        [System.Xml.Serialization.XmlElementAttribute("R0-490-1")]
        public string R04901;
        
        [System.Xml.Serialization.XmlElementAttribute("R0-151-0")]
        public string R01510;
        
        [System.Xml.Serialization.XmlElementAttribute("R0-540-0")]
        public string R05400;
        
        [System.Xml.Serialization.XmlElementAttribute("R0-46010-0")]
        public bool R0460100;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R0460100Specified;
        
        [System.Xml.Serialization.XmlElementAttribute("R0-46030-0")]
        public bool R0460300;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R0460300Specified;
        
        [System.Xml.Serialization.XmlElementAttribute("R0-46015-0")]
        public bool R0460150;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R0460150Specified;
        
        [System.Xml.Serialization.XmlElementAttribute("R0-46016-0")]
        public bool R0460160;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R0460160Specified;
        
        [System.Xml.Serialization.XmlElementAttribute("R0-46017-0")]
        public bool R0460170;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R0460170Specified;
        
        [System.Xml.Serialization.XmlElementAttribute("R0-46009-0")]
        public bool R0460090;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R0460090Specified;
        
        [System.Xml.Serialization.XmlElementAttribute("R0-46857-0")]
        public bool R0468570;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R0468570Specified;
        
        [System.Xml.Serialization.XmlElementAttribute("R0-46858-0")]
        public bool R0468580;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R0468580Specified;
        
        [System.Xml.Serialization.XmlElementAttribute("R0-46862-0")]
        public bool R0468620;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R0468620Specified;
        
        [System.Xml.Serialization.XmlElementAttribute("R0-46866-0")]
        public bool R0468660;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R0468660Specified;
        
        [System.Xml.Serialization.XmlElementAttribute("R0-46860-0")]
        public bool R0468600;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R0468600Specified;
        
        [System.Xml.Serialization.XmlElementAttribute("R0-46850-0")]
        public bool R0468500;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R0468500Specified;
        
        [System.Xml.Serialization.XmlElementAttribute("R0-46854-0")]
        public bool R0468540;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R0468540Specified;
        
        [System.Xml.Serialization.XmlElementAttribute("R0-46853-0")]
        public bool R0468530;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R0468530Specified;
        
        [System.Xml.Serialization.XmlElementAttribute("R0-46851-0")]
        public bool R0468510;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R0468510Specified;
        
        [System.Xml.Serialization.XmlElementAttribute("R0-46865-0")]
        public bool R0468650;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R0468650Specified;
        
        [System.Xml.Serialization.XmlElementAttribute("R0-46899-0")]
        public bool R0468990;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R0468990Specified;
        
        [System.Xml.Serialization.XmlElementAttribute("R0-46100-0")]
        public bool R0461000;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R0461000Specified;
        
        [System.Xml.Serialization.XmlElementAttribute("R0-46075-0")]
        public bool R0460750;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R0460750Specified;
        
        [System.Xml.Serialization.XmlElementAttribute("R0-46076-0")]
        public bool R0460760;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R0460760Specified;
        
        [System.Xml.Serialization.XmlElementAttribute("R0-46200-0")]
        public bool R0462000;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R0462000Specified;
        
        [System.Xml.Serialization.XmlElementAttribute("R0-46279-0")]
        public bool R0462790;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R0462790Specified;
        
        public bool R300_STE1_46001;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R300_STE1_46001Specified;
        
        public bool R303_STE1_LReg_46001;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R303_STE1_LReg_46001Specified;
        
        public bool R300_STE1_Tax_46001;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R300_STE1_Tax_46001Specified;
        
        public bool R300_STE2_46002;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R300_STE2_46002Specified;
        
        public bool R303_STE2_LReg_46002;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R303_STE2_LReg_46002Specified;
        
        public bool R300_STE2_Tax_46002;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R300_STE2_Tax_46002Specified;
        
        public bool R300_STE3_Tax_46003;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R300_STE3_Tax_46003Specified;
        
        public bool R300_STE4_Tax_46004;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R300_STE4_Tax_46004Specified;
        
        public bool R340_WV1_46275;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R340_WV1_46275Specified;
        
        public bool R340_WV1_Tax_46275;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R340_WV1_Tax_46275Specified;
        
        public bool R340_WV2_46276;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R340_WV2_46276Specified;
        
        public bool R340_WV2_Tax_46276;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R340_WV2_Tax_46276Specified;
        
        public bool R340_WV3_Tax_46277;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R340_WV3_Tax_46277Specified;
        
        public bool R340_WV4_Tax_46278;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R340_WV4_Tax_46278Specified;
        
        public bool R342_WVBeibl1_46300;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R342_WVBeibl1_46300Specified;
        
        public bool R342_WVBeibl2_46300;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R342_WVBeibl2_46300Specified;
        
        public bool R360_BA_46425;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R360_BA_46425Specified;
        
        public bool R360_BA_Tax_46425;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R360_BA_Tax_46425Specified;
        
        public bool R360_BA1_46426;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R360_BA1_46426Specified;
        
        public bool R360_BA1_Tax_46426;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R360_BA1_Tax_46426Specified;
        
        public bool R360_BA2_46427;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R360_BA2_46427Specified;
        
        public bool R360_BA2_Tax_46427;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R360_BA2_Tax_46427Specified;
        
        public bool R367_AUSWB_46428;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R367_AUSWB_46428Specified;
        
        public bool R367_AUSWB_Tax_46428;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R367_AUSWB_Tax_46428Specified;
        
        public bool R350_HiC1_46325;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R350_HiC1_46325Specified;
        
        public bool R350_HiC1_Tax_46325;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R350_HiC1_Tax_46325Specified;
        
        public bool R350_HiC2_46325;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R350_HiC2_46325Specified;
        
        public bool R350_HiC2_Tax_46325;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R350_HiC2_Tax_46325Specified;
        
        public bool R352_HiCBeibl1_46350;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R352_HiCBeibl1_46350Specified;
        
        public bool R352_HiCBeibl1_Tax_46350;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R352_HiCBeibl1_Tax_46350Specified;
        
        public bool R352_HiCBeibl2_46350;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R352_HiCBeibl2_46350Specified;
        
        public bool R352_HiCBeibl2_Tax_46350;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R352_HiCBeibl2_Tax_46350Specified;
        
        public bool R355_Schuld_46375;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R355_Schuld_46375Specified;
        
        public bool R355_Schuld_Tax_46375;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R355_Schuld_Tax_46375Specified;
        
        public bool R360_Vers_46450;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R360_Vers_46450Specified;
        
        public bool R365_Vers_46450;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R365_Vers_46450Specified;
        
        public bool R360_Vers_Tax_46450;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R360_Vers_Tax_46450Specified;
        
        public bool R365_Vers_Tax_46450;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R365_Vers_Tax_46450Specified;
        
        public bool R370_KUI1_46475;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R370_KUI1_46475Specified;
        
        public bool R370_KUI1_Tax_46475;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R370_KUI1_Tax_46475Specified;
        
        public bool R370_KUI2_46500;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R370_KUI2_46500Specified;
        
        public bool R370_KUI2_Tax_46500;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool R370_KUI2_Tax_46500Specified;
    }
}
