namespace qualeRex.Beans.Edis.Comu {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.Xml.Serialization.XmlRootAttribute("tipoElementoSimple", Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tipoElementoSimple {
        
        private string codigoNacionalField;
        
        private string descripcionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string codigoNacional {
            get {
                return this.codigoNacionalField;
            }
            set {
                this.codigoNacionalField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string descripcion {
            get {
                return this.descripcionField;
            }
            set {
                this.descripcionField = value;
            }
        }
        
        public virtual tipoElementoSimple Clone() {
            return ((tipoElementoSimple)(this.MemberwiseClone()));
        }
    }
}
