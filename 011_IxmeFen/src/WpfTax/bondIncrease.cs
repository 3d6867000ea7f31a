namespace IxmeFen.WpfTax {
    using Perst;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public class bondIncrease : entity, ISelfSerializable {
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string valorNumber;
        //
        public int ValorNumber;

        public override void Pack(ObjectWriter writer) {
            base.Pack(writer);
            writer.WriteInteger(valorNumber);
        }

        public override void Unpack(ObjectReader reader) {
            base.Unpack(reader);
            ValorNumber = reader.ReadInteger();
        }
    }
}
