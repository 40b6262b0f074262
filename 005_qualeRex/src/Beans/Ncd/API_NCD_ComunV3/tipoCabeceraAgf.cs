namespace qualeRex.Beans.Ncd.API_NCD_ComunV3 {
    using System;
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    [System.Xml.Serialization.XmlRootAttribute("tipoCabeceraAgf", Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0", IsNullable=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tipoCabeceraAgf {
        
        private tipoIdioma idiomaField;
        
        private tipoSoftwareAgf softwareField;

        public tipoCabeceraAgf() {
            this.softwareField = new tipoSoftwareAgf();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public tipoIdioma idioma {
            get {
                return this.idiomaField;
            }
            set {
                this.idiomaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public tipoSoftwareAgf software {
            get {
                return this.softwareField;
            }
            set {
                this.softwareField = value;
            }
        }
        
        public virtual tipoCabeceraAgf Clone()
		{
			return ((tipoCabeceraAgf)(this.MemberwiseClone()));
		}
    }
}
