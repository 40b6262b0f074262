namespace qualeRex.Beans.Edis.Comu {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.Xml.Serialization.XmlRootAttribute("tipoFarmaciaDenominacion", Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tipoFarmaciaDenominacion {
        
        private string nombreField;
        
        private string direccionField;
        
        private string telefonoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string nombre {
            get {
                return this.nombreField;
            }
            set {
                this.nombreField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string direccion {
            get {
                return this.direccionField;
            }
            set {
                this.direccionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string telefono {
            get {
                return this.telefonoField;
            }
            set {
                this.telefonoField = value;
            }
        }
        
        public virtual tipoFarmaciaDenominacion Clone() {
            return ((tipoFarmaciaDenominacion)(this.MemberwiseClone()));
        }
    }
}
