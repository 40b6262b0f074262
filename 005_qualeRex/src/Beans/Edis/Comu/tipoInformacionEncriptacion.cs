namespace qualeRex.Beans.Edis.Comu {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.Xml.Serialization.XmlRootAttribute("tipoInformacionEncriptacion", Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tipoInformacionEncriptacion {
        
        private byte[] clavePublicaCertificadoField;
        
        private tipoDatoEncriptado claveEncriptacionField;
        
        public tipoInformacionEncriptacion() {
            this.claveEncriptacionField = new tipoDatoEncriptado();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0, DataType="base64Binary")]
        public byte[] clavePublicaCertificado {
            get {
                return this.clavePublicaCertificadoField;
            }
            set {
                this.clavePublicaCertificadoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public tipoDatoEncriptado claveEncriptacion {
            get {
                return this.claveEncriptacionField;
            }
            set {
                this.claveEncriptacionField = value;
            }
        }
        
        public virtual tipoInformacionEncriptacion Clone() {
            return ((tipoInformacionEncriptacion)(this.MemberwiseClone()));
        }
    }
}
