using IxmeFen.Defines;
using IxmeFen.Localizer;
using IxmeFen.WpfTax;
using IxvaLin;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace IxmeFen.eZH {
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [Serializable()]
    [XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    [DesignerCategoryAttribute("code")]
    public class documentListType
    {
        public documentTypeType documentType;

        [XmlIgnoreAttribute()]
        public bool documentTypeSpecified;

        public documentDeliveryMethodType documentDeliveryMethod;

        [XmlIgnoreAttribute()]
        public bool documentDeliveryMethodSpecified;

        public string documentDescription;

        [XmlIgnoreAttribute()]
        public bool IsUsed {
            get {
                return true;
            }
        }

        public static documentListType CreateZHAnnex(
                    int docID,
                    string docDescr = null) {
            var retVal = new documentListType();
            var eDocID = docID.ToEnum<ETaxZHAnnex>();
            if (eDocID > 0) {
                retVal.documentType = eDocID switch {
                    ETaxZHAnnex.StuTaxZHAnExBeilClass => documentTypeType.Item100,
                    ETaxZHAnnex.StuTaxZHAnExBeilClassVar => documentTypeType.Item101,
                    ETaxZHAnnex.StuTaxZHAnExBeilTaste => documentTypeType.Item102,
                    ETaxZHAnnex.StuTaxZHAnExBeilTaxan => documentTypeType.Item103,
                    ETaxZHAnnex.StuTaxZHAnNatPersAllgAnstell => documentTypeType.Item120,
                    ETaxZHAnnex.StuTaxZHAnNatPersAllgAnstell_AZ => documentTypeType.Item120,
                    ETaxZHAnnex.StuTaxZHAnNatPersAllgAnstellVar => documentTypeType.Item120,
                    ETaxZHAnnex.StuTaxZHAnNatPersAllgAnstellBV => documentTypeType.Item120,
                    ETaxZHAnnex.StuTaxZHAnNatPersAllgAnstellAlga => documentTypeType.Item120,
                    ETaxZHAnnex.StuTaxZHAnNatPersAllgAnstellPruf => documentTypeType.Item120,
                    ETaxZHAnnex.StuTaxZHAnNatPersAllgAnstellFrei => documentTypeType.Item120,
                    ETaxZHAnnex.StuTaxZHAnNatPersAllgAnstellTaxan => documentTypeType.Item120,
                    ETaxZHAnnex.StuTaxZHAnNatPersAllgAnstellPh3a => documentTypeType.Item120,
                    ETaxZHAnnex.StuTaxZHAnNatPersAllgStuTaxZHAnNatPersP4 => documentTypeType.Item121,
                    ETaxZHAnnex.StuTaxZHAnNatPersAllgStuTaxZHAnNatPersP4Var => documentTypeType.Item121,
                    ETaxZHAnnex.StuTaxZHAnNatPersAllgStuTaxZHAnNatPersP4BV => documentTypeType.Item121,
                    ETaxZHAnnex.StuTaxZHAnNatPersAllgStuTaxZHAnNatPersP4_Alg => documentTypeType.Item121,
                    ETaxZHAnnex.StuTaxZHAnNatPersAllgStuTaxZHAnNatPersP4_Pruf => documentTypeType.Item121,
                    ETaxZHAnnex.StuTaxZHAnNatPersAllgStuTaxZHAnNatPersP4_Frei => documentTypeType.Item121,
                    ETaxZHAnnex.StuTaxZHAnNatPersAllgStuTaxZHAnNatPersP4_Taxan => documentTypeType.Item121,
                    ETaxZHAnnex.StuTaxZHAnNatPersAllgStuTaxZHAnNatPersP4_AGU => documentTypeType.Item121,
                    ETaxZHAnnex.StuTaxZHAnNatPersAllgStuTaxZHAnNatPersP4_AZ => documentTypeType.Item121,
                    ETaxZHAnnex.StuTaxZHAnVerz => documentTypeType.Item122,
                    ETaxZHAnnex.StuTaxZHAnVerzVar => documentTypeType.Item122,
                    ETaxZHAnnex.StuTaxZHAnVerzBV => documentTypeType.Item122,
                    ETaxZHAnnex.StuTaxZHAnVerzAlga => documentTypeType.Item122,
                    ETaxZHAnnex.StuTaxZHAnVerzPruf => documentTypeType.Item122,
                    ETaxZHAnnex.StuTaxZHAnVerzFrei => documentTypeType.Item122,
                    ETaxZHAnnex.StuTaxZHAnVerzTaxan => documentTypeType.Item122,
                    ETaxZHAnnex.StuTaxZHAnVerzPh3a => documentTypeType.Item122,
                    ETaxZHAnnex.StuTaxZHAnVerzAZ => documentTypeType.Item122,
                    ETaxZHAnnex.StuTaxZHAnFremdKinderbetr => documentTypeType.Item123,
                    ETaxZHAnnex.StuTaxZHAnFremdKinderbetrVar => documentTypeType.Item123,
                    ETaxZHAnnex.StuTaxZHAnFremdKinderbetrBV => documentTypeType.Item123,
                    ETaxZHAnnex.StuTaxZHAnFremdKinderbetrAlga => documentTypeType.Item123,
                    ETaxZHAnnex.StuTaxZHAnFremdKinderbetrPruf => documentTypeType.Item123,
                    ETaxZHAnnex.StuTaxZHAnFremdKinderbetrFrei => documentTypeType.Item123,
                    ETaxZHAnnex.StuTaxZHAnFremdKinderbetrTaxan => documentTypeType.Item123,
                    ETaxZHAnnex.StuTaxZHAnFremdKinderbetrPH3A => documentTypeType.Item123,
                    ETaxZHAnnex.StuTaxZHAnFremdKinderbetrAZ => documentTypeType.Item123,
                    ETaxZHAnnex.StuTaxZHAnPflichtVers => documentTypeType.Item130,
                    ETaxZHAnnex.StuTaxZHAnNatPers3a => documentTypeType.Item131,
                    ETaxZHAnnex.StuTaxZHAnWertPapiea => documentTypeType.Item134,
                    ETaxZHAnnex.StuTaxZHAnWertPapieaVar => documentTypeType.Item134,
                    ETaxZHAnnex.StuTaxZHAnWertPapiea1 => documentTypeType.Item134,
                    ETaxZHAnnex.StuTaxZHAnWertPapiea2 => documentTypeType.Item134,
                    ETaxZHAnnex.StuTaxZHAnWertPapiea2a => documentTypeType.Item134,
                    ETaxZHAnnex.StuTaxZHAnWertPapiea2c => documentTypeType.Item134,
                    ETaxZHAnnex.StuTaxZHAnWertPapiea2c7 => documentTypeType.Item134,
                    ETaxZHAnnex.StuTaxZHAnWertPapiea4 => documentTypeType.Item134,
                    ETaxZHAnnex.StuTaxZHAnDiverseFussnoten => documentTypeType.Item136,
                    ETaxZHAnnex.StuTaxZHAnDiverseFussnotenVar => documentTypeType.Item136,
                    ETaxZHAnnex.StuTaxZHAnDiverseFussnotenAlga => documentTypeType.Item136,
                    ETaxZHAnnex.StuTaxZHAnDiverseFussnotenPruf => documentTypeType.Item136,
                    ETaxZHAnnex.StuTaxZHAnDiverseFussnotenFrei => documentTypeType.Item136,
                    ETaxZHAnnex.StuTaxZHAnDiverseFussnotenTaxan => documentTypeType.Item136,
                    ETaxZHAnnex.StuTaxZHAnDiverseFussnotenPh3a => documentTypeType.Item136,
                    ETaxZHAnnex.StuTaxZHAnDiverseFussnotenAZ => documentTypeType.Item136,
                    ETaxZHAnnex.StuTaxZHAnPersLeidung => documentTypeType.Item140,
                    ETaxZHAnnex.StuTaxZHAnPersLeidungVar => documentTypeType.Item140,
                    ETaxZHAnnex.StuTaxZHAnAktienSchulden => documentTypeType.Item142,
                    ETaxZHAnnex.StuTaxZHAnAktienSchuldenU => documentTypeType.Item142,
                    ETaxZHAnnex.StuTaxZHAnAktienSchuldenInt => documentTypeType.Item142,
                    ETaxZHAnnex.StuTaxZHAnAktienSchuldenPruf => documentTypeType.Item142,
                    ETaxZHAnnex.StuTaxZHAnAktienSchuldenAZ => documentTypeType.Item142,
                    ETaxZHAnnex.StuTaxZHAnAktienSchuldenAGU => documentTypeType.Item142,
                    ETaxZHAnnex.StuTaxZHAnAktienSchuldenSol => documentTypeType.Item142,
                    ETaxZHAnnex.StuTaxZHAnAktienSchuldenUnt => documentTypeType.Item142,
                    ETaxZHAnnex.StuTaxZHAnAktienSchuldenSch => documentTypeType.Item142,
                    ETaxZHAnnex.StuTaxZHAnAktienSchuldenSol117 => documentTypeType.Item142,
                    ETaxZHAnnex.StuTaxZHAnAutokost1 => documentTypeType.Item160,
                    ETaxZHAnnex.StuTaxZHAnAutokostVar => documentTypeType.Item160,
                    ETaxZHAnnex.StuTaxZHAnAutokost2 => documentTypeType.Item161,
                    ETaxZHAnnex.StuTaxZHAnAutokost2Var => documentTypeType.Item161,
                    ETaxZHAnnex.StuTaxZHAnAutokost2a => documentTypeType.Item162,
                    ETaxZHAnnex.StuTaxZHAnAutokost3 => documentTypeType.Item163,
                    ETaxZHAnnex.StuTaxZHAnAutokost5b => documentTypeType.Item164,
                    ETaxZHAnnex.StuTaxZHAnGrundst => documentTypeType.Item180,
                    ETaxZHAnnex.StuTaxZHAnGrundst2 => documentTypeType.Item185,
                    ETaxZHAnnex.StuTaxZHAnGrundstBewZH => documentTypeType.Item213,
                    ETaxZHAnnex.StuTaxZHAnGrundstSchaetZH => documentTypeType.Item213,
                    ETaxZHAnnex.StuTaxZHAnGrundstUebertrBAV1 => documentTypeType.Item213,
                    ETaxZHAnnex.StuTaxZHAnGrundstUebertrBAB1 => documentTypeType.Item213,
                    ETaxZHAnnex.StuTaxZHAnGrundstUebertrErsZH => documentTypeType.Item213,
                    ETaxZHAnnex.StuTaxZHAnGrundstUebrigeBew => documentTypeType.Item213,
                    ETaxZHAnnex.StuTaxZHAnGrundstNutzAussBew => documentTypeType.Item213,
                    ETaxZHAnnex.StuTaxZHAnGrundstLiegenBew => documentTypeType.Item213,
                    ETaxZHAnnex.StuTaxZHAnGrundstEinfamwohn => documentTypeType.Item217,
                    ETaxZHAnnex.StuTaxZHAnGrundstUebBAV2 => documentTypeType.Item213,
                    ETaxZHAnnex.StuTaxZHAnGrundstUebBAB2 => documentTypeType.Item213,
                    ETaxZHAnnex.StuTaxZHAnGrundstUebErsBAV => documentTypeType.Item213,
                    ETaxZHAnnex.StuTaxZHAnGrundstBewAG => documentTypeType.Item233,
                    ETaxZHAnnex.StuTaxZHAnGrundstSchAG => documentTypeType.Item233,
                    ETaxZHAnnex.StuTaxZHAnGrundstUebertrBAV3 => documentTypeType.Item233,
                    ETaxZHAnnex.StuTaxZHAnGrundstUebertrBaG => documentTypeType.Item233,
                    ETaxZHAnnex.StuTaxZHAnGrundstUebertrErsAG => documentTypeType.Item233,
                    ETaxZHAnnex.StuTaxZHAnGrundstUebrigeBewilligung => documentTypeType.Item233,
                    ETaxZHAnnex.StuTaxZHAnGrundstNutzAussBewAG => documentTypeType.Item233,
                    ETaxZHAnnex.StuTaxZHAnGrundstLiegenBewAG => documentTypeType.Item233,
                    ETaxZHAnnex.StuTaxZHAnGrundstEinfamwohnAG => documentTypeType.Item237,
                    ETaxZHAnnex.StuTaxZHAnGrundstUebBAV3 => documentTypeType.Item233,
                    ETaxZHAnnex.StuTaxZHAnGrundstUebBaG1 => documentTypeType.Item233,
                    ETaxZHAnnex.StuTaxZHAnGrundstUebErsBAV1 => documentTypeType.Item233,
                    ETaxZHAnnex.StuTaxZHAnGrundstVerm => documentTypeType.Item250,
                    ETaxZHAnnex.StuTaxZHAnFormular14 => documentTypeType.Item254,
                    ETaxZHAnnex.StuTaxZHAnFormular14BalkFestm => documentTypeType.Item254,
                    ETaxZHAnnex.StuTaxZHAnFormular24 => documentTypeType.Item255,
                    ETaxZHAnnex.StuTaxZHAnFormular24BalkFestm => documentTypeType.Item255,
                    ETaxZHAnnex.StuTaxZHAnProtPensh => documentTypeType.Item256,
                    ETaxZHAnnex.StuTaxZHAnProtPenshBalkFestm => documentTypeType.Item256,
                    ETaxZHAnnex.StuTaxZHAnGesch => documentTypeType.Item260,
                    ETaxZHAnnex.StuTaxZHAnGeschUebertZH => documentTypeType.Item261,
                    ETaxZHAnnex.StuTaxZHAnGesuchPart1 => documentTypeType.Item601,
                    ETaxZHAnnex.StuTaxZHAnGesStpartnerl2 => documentTypeType.Item602,
                    ETaxZHAnnex.StuTaxZHAnGesStpartnerl3 => documentTypeType.Item603,
                    ETaxZHAnnex.StuTaxZHAnGesStpartnerl4 => documentTypeType.Item604,
                    ETaxZHAnnex.StuTaxZHAnGesStpartnerlP5 => documentTypeType.Item605,
                    ETaxZHAnnex.StuTaxZHAnWertBoden1 => documentTypeType.Item280,
                    ETaxZHAnnex.StuTaxZHAnWertBoden1Boot => documentTypeType.Item280,
                    ETaxZHAnnex.StuTaxZHAnWertBoden1Korr => documentTypeType.Item280,
                    ETaxZHAnnex.StuTaxZHAnWertBoden1Flz => documentTypeType.Item280,
                    ETaxZHAnnex.StuTaxZHAnWertBoden1Kanton => documentTypeType.Item280,
                    ETaxZHAnnex.StuTaxZHAnWertBoden1Verb => documentTypeType.Item280,
                    ETaxZHAnnex.StuTaxZHAnWertBodenAllg => documentTypeType.Item292,
                    ETaxZHAnnex.StuTaxZHAnWertBodenAllgFussn => documentTypeType.Item292,
                    ETaxZHAnnex.StuTaxZHAnFlaechen => documentTypeType.Item283,
                    ETaxZHAnnex.StuTaxZHAnLiquidUnbest => documentTypeType.Item284,
                    ETaxZHAnnex.StuTaxZHAnLiquid1 => documentTypeType.Item281,
                    ETaxZHAnnex.StuTaxZHAnLiquidPart => documentTypeType.Item284,
                    ETaxZHAnnex.StuTaxZHAnLiquidAktienUnt => documentTypeType.Item284,
                    ETaxZHAnnex.StuTaxZHAnLiquidGesch => documentTypeType.Item284,
                    ETaxZHAnnex.StuTaxZHAnLiquidFlz => documentTypeType.Item284,
                    ETaxZHAnnex.StuTaxZHAnLiquidUebfuehrung => documentTypeType.Item284,
                    ETaxZHAnnex.StuTaxZHAnKapitalFaellig => documentTypeType.Item300,
                    ETaxZHAnnex.StuTaxZHAnKapitalAus3aV => documentTypeType.Item301,
                    ETaxZHAnnex.StuTaxZHAnKapitalRente => documentTypeType.Item302,
                    ETaxZHAnnex.StuTaxZHAnKapitalKanton => documentTypeType.Item303,
                    ETaxZHAnnex.StuTaxZHAnKapitalKapitalabf => documentTypeType.Item304,
                    ETaxZHAnnex.StuTaxZHAnKapitalKapitalabfKantZH => documentTypeType.Item305,
                    ETaxZHAnnex.StuTaxZHAnKapitalKanton2007 => documentTypeType.Item307,
                    ETaxZHAnnex.StuTaxZHAnKapitalKapip11Ehe => documentTypeType.Item308,
                    ETaxZHAnnex.StuTaxZHAnKapitalKapitalabfSob => documentTypeType.Item311,
                    ETaxZHAnnex.StuTaxZHAnKapitalKapitalabfEhw => documentTypeType.Item312,
                    ETaxZHAnnex.StuTaxZHAnKapitalVerz3 => documentTypeType.Item3100,
                    ETaxZHAnnex.StuTaxZHAnKapitalVerz3Sob => documentTypeType.Item3101,
                    ETaxZHAnnex.StuTaxZHAnKapitalVerz3Ehw => documentTypeType.Item3102,
                    ETaxZHAnnex.StuTaxZHAnKapitalKapip12Tax1 => documentTypeType.Item3130,
                    ETaxZHAnnex.StuTaxZHAnKapitalKapip12Tax2 => documentTypeType.Item3131,
                    ETaxZHAnnex.StuTaxZHAnKapitalKapip12Tax3 => documentTypeType.Item3132,
                    ETaxZHAnnex.StuTaxZHAnKapitalKapip12Tax4 => documentTypeType.Item3133,
                    ETaxZHAnnex.StuTaxZHAnKapitalPolizen => documentTypeType.Item324,
                    ETaxZHAnnex.StuTaxZHAnKapitalLeibRente => documentTypeType.Item374,
                    ETaxZHAnnex.StuTaxZHAnKapitalWurBedingRecht => documentTypeType.Item376,
                    ETaxZHAnnex.StuTaxZHAnLiquid8a => documentTypeType.Item2300,
                    ETaxZHAnnex.StuTaxZHAnLiquid25a => documentTypeType.Item2300,
                    ETaxZHAnnex.StuTaxZHAnLiquid25AGU => documentTypeType.Item2300,
                    ETaxZHAnnex.StuTaxZHAnLiquidSolinv25 => documentTypeType.Item2300,
                    ETaxZHAnnex.StuTaxZHAnLiquidUnterpl25 => documentTypeType.Item2300,
                    ETaxZHAnnex.StuTaxZHAnLiquidFssetz25 => documentTypeType.Item2300,
                    ETaxZHAnnex.StuTaxZHAnLiquidWohnbaut25 => documentTypeType.Item2300,
                    ETaxZHAnnex.StuTaxZhAnFrs => documentTypeType.Item4100,
                    ETaxZHAnnex.StuTaxZhAnFrsLeit => documentTypeType.Item4100,
                    ETaxZHAnnex.StuTaxZhAnFrsNa => documentTypeType.Item4100,
                    ETaxZHAnnex.StuTaxZhAnFrsNf => documentTypeType.Item4100,
                    ETaxZHAnnex.StuTaxZHAnGramred1 => documentTypeType.Item416,
                    ETaxZHAnnex.StuTaxZHAnGramredAbz2 => documentTypeType.Item416,
                    ETaxZHAnnex.StuTaxZHAnGramred2 => documentTypeType.Item416,
                    ETaxZHAnnex.StuTaxZHAnGramred2L2 => documentTypeType.Item416,
                    ETaxZHAnnex.StuTaxZHAnGramred2L2Abz => documentTypeType.Item416,
                    ETaxZHAnnex.StuTaxZHAnGramred2L2Abz3 => documentTypeType.Item416,
                    ETaxZHAnnex.StuTaxZHAnSozLei => documentTypeType.Item574,
                    ETaxZHAnnex.StuTaxZHAnWertschr1 => documentTypeType.Item430,
                    ETaxZHAnnex.StuTaxZHAnWertschr6 => documentTypeType.Item430,
                    ETaxZHAnnex.StuTaxZHAnPess9a1 => documentTypeType.Item510,
                    ETaxZHAnnex.StuTaxZHAnPess9a2 => documentTypeType.Item510,
                    ETaxZHAnnex.StuTaxZHAnPess9a3 => documentTypeType.Item510,
                    ETaxZHAnnex.StuTaxZHAnPess9a4 => documentTypeType.Item510,
                    ETaxZHAnnex.StuTaxZHAnPess9a5 => documentTypeType.Item510,
                    ETaxZHAnnex.StuTaxZHAnPess9a6 => documentTypeType.Item510,
                    ETaxZHAnnex.StuTaxZHAnPess9a7 => documentTypeType.Item510,
                    ETaxZHAnnex.StuTaxZHAnPess9a8 => documentTypeType.Item510,
                    ETaxZHAnnex.StuTaxZHAnPess9a9 => documentTypeType.Item510,
                    ETaxZHAnnex.StuTaxZHAnPess9a10 => documentTypeType.Item510,
                    ETaxZHAnnex.StuTaxZHAnPess9a11 => documentTypeType.Item510,
                    ETaxZHAnnex.StuTaxZHAnPess9a12 => documentTypeType.Item510,
                    ETaxZHAnnex.StuTaxZHAnPess9a13 => documentTypeType.Item510,
                    ETaxZHAnnex.StuTaxZHAnPess9a14 => documentTypeType.Item510,
                    _ => documentTypeType.Item01
                };

                retVal.documentTypeSpecified = true;
                retVal.documentDescription = docDescr ?? ResText.Current.GetTxtEnum(eDocID);
            }

            retVal.documentDeliveryMethod = documentDeliveryMethodType.Item02;
            retVal.documentDeliveryMethodSpecified = true;
            return retVal.IsUsed ? retVal : null;
        }
    }

    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [Serializable()]
    [XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    [DesignerCategoryAttribute("code")]
    public class systemType
    {
        public string system;

        public string version;

        public string operatingSystem;

        public string browser;

        [XmlElement(DataType="date")]
        public System.DateTime date;

        [XmlIgnoreAttribute()]
        public bool dateSpecified;
    }

    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [Serializable()]
    [XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    [DesignerCategoryAttribute("code")]
    public class approvalReceiptType {
        public taxAmountType roundedTaxableIncome;

        public taxAmountType roundedRatedeterminingIncome;

        [XmlElementAttribute(DataType="integer")]
        public string roundedTaxableQualifiedInvestments;

        [XmlElementAttribute(DataType="integer")]
        public string roundedTaxableAsset;

        [XmlElementAttribute(DataType="integer")]
        public string roundedRatedeterminingAsset;

        public approvalReceiptTypeTaxReturnKind taxReturnKind;

        [XmlIgnoreAttribute()]
        public bool taxReturnKindSpecified;
    }

    [XmlTypeAttribute(Namespace = "http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    [XmlRootAttribute("contentExtension", Namespace = "http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6", IsNullable = false)]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [Serializable()]
    [DesignerCategoryAttribute("code")]
    public class contentExtensionType {
        public listOfPropertiesType listOfProperties;

        public da1Type da1;

        public commentaryType commentary;
    }

    [XmlTypeAttribute(Namespace = "http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    [XmlRootAttribute("personDataPartner1Extension", Namespace = "http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6", IsNullable = false)]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [Serializable()]
    [DesignerCategoryAttribute("code")]
    public class personDataExtensionType {
        public string email;

        public static cantonExtensionType CreateExt(ITaxCell prsMailAdr) {
            cantonExtensionType retVal = null;
            if (prsMailAdr?.IsContent ?? false) {
                retVal = new personDataExtensionType() {
                    email = prsMailAdr.StringVal
                }.GetZHExtension<personDataExtensionType>();
            }
            return retVal;
        }
    }
}
