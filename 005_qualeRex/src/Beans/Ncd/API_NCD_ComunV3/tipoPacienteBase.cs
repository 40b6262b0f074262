namespace qualeRex.Beans.Ncd.API_NCD_ComunV3 {
    using System;
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    [System.Xml.Serialization.XmlRootAttribute("tipoPacienteBase", Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0", IsNullable=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tipoPacienteBase {
        
        private string tisField;
        
        private tipoModoIdentificacion modoIdentificacionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string tis {
            get {
                return this.tisField;
            }
            set {
                this.tisField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public tipoModoIdentificacion modoIdentificacion {
            get {
                return this.modoIdentificacionField;
            }
            set {
                this.modoIdentificacionField = value;
            }
        }
        
        public virtual tipoPacienteBase Clone()
		{
			return ((tipoPacienteBase)(this.MemberwiseClone()));
		}
    }
}
