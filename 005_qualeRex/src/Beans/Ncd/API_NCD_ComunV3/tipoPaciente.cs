namespace qualeRex.Beans.Ncd.API_NCD_ComunV3 {
    using System;
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    [System.Xml.Serialization.XmlRootAttribute("tipoPaciente", Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0", IsNullable=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tipoPaciente : qualeRex.Beans.Ncd.API_NCD_Comun_2.tipoPaciente {
        
        private bool pacienteResidenciadoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public bool pacienteResidenciado {
            get {
                return this.pacienteResidenciadoField;
            }
            set {
                this.pacienteResidenciadoField = value;
            }
        }

        public new virtual tipoPaciente Clone()
		{
			return ((tipoPaciente)(this.MemberwiseClone()));
		}
        
    }
}
