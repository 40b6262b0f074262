namespace qualeRex.Beans.Ncd.API_NCD_ComunV3 {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    [System.Xml.Serialization.XmlRootAttribute("tipoInstruccionesPacienteVDM", Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class tipoInstruccionesPacienteVDM {
        
        private System.Collections.Generic.List<string> instruccionField;

        public tipoInstruccionesPacienteVDM() {
            this.instruccionField = new System.Collections.Generic.List<string>();
        }

        [System.Xml.Serialization.XmlElementAttribute("instruccion", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public System.Collections.Generic.List<string> instruccion {
            get {
                return this.instruccionField;
            }
            set {
                this.instruccionField = value;
            }
        }

        public virtual tipoInstruccionesPacienteVDM Clone()
        {
            return ((tipoInstruccionesPacienteVDM)(this.MemberwiseClone()));
        }
    }
}
