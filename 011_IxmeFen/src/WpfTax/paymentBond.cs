namespace IxmeFen.WpfTax {
    using Perst;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public class paymentBond : payment, ISelfSerializable, ITaxValorPayment {
        [System.Xml.Serialization.XmlElementAttribute("legend")]
        public legend[] legend;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal issueDisagio;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool issueDisagioSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal redemptionAgio;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool redemptionAgioSpecified;

        #region --- ITaxValorPayment ... ---
        //
        public string Currency => currency;
        public string Coupon => string.Empty;
        public string Sign => sign;
        //
        public decimal ValueCurrency => paymentValue;
        public decimal ValueCHF => paymentValueCHF;
        public bool IsPending => undefined || sign.IsAnyOf("(I)", "(IK)");
        public bool IsWithHoldTax => withHoldingTax;
        public bool IsGratis => false;
        public bool IsCapitalGain => false;
        //
        #endregion

        public override void Pack(ObjectWriter writer) {
            base.Pack(writer);
            _ = writer.WriteItemArray(legend, itm => {
                return (!itm.deleted) && itm.HasText;
            });
        }

        public override void Unpack(ObjectReader reader) {
            base.Unpack(reader);
            legend = reader.ReadItemArray<legend>();
        }
    }
}
