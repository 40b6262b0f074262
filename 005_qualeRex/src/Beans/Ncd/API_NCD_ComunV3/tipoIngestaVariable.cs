namespace qualeRex.Beans.Ncd.API_NCD_ComunV3 {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    [System.Xml.Serialization.XmlRootAttribute("tipoIngestaVariable", Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class tipoIngestaVariable : tipoIngestaBase
    {
        private tipoIngestasVariables tomasField;

        public tipoIngestaVariable() {
            this.tomasField = new tipoIngestasVariables();
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public tipoIngestasVariables tomas {
            get {
                return this.tomasField;
            }
            set {
                this.tomasField = value;
            }
        }

        public virtual tipoIngestaVariable Clone()
        {
            return ((tipoIngestaVariable)(this.MemberwiseClone()));
        }
    }
}
