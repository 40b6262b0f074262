namespace qualeRex.Beans.Ncd.PeticionConsultarIpMensajes {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/PeticionConsultarIpMensajes/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/PeticionConsultarIpMensajes/v1_0", IsNullable=false)]
    public class PeticionConsultaIpMensajes {
        private string versionAPIField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string versionAPI {
            get {
                return this.versionAPIField;
            }
            set {
                this.versionAPIField = value;
            }
        }
        
        public virtual PeticionConsultaIpMensajes Clone()
        {
            return ((PeticionConsultaIpMensajes)(this.MemberwiseClone()));
        }
    }
}
