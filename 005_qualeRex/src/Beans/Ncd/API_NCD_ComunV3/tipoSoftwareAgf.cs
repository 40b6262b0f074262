namespace qualeRex.Beans.Ncd.API_NCD_ComunV3 {
    using System;
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    [System.Xml.Serialization.XmlRootAttribute("tipoSoftwareAgf", Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0", IsNullable=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tipoSoftwareAgf {
        
        private string nombreField;
        
        private string versionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string nombre {
            get {
                return this.nombreField;
            }
            set {
                this.nombreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        public virtual tipoSoftwareAgf Clone()
		{
			return ((tipoSoftwareAgf)(this.MemberwiseClone()));
		}
    }
}
