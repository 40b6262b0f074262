namespace qualeRex.Beans.Ncd.PeticionRegistroAnulacionDispensacion {
    
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/PeticionRegistroAnulacionDispensacion/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/PeticionRegistroAnulacionDispensacion/v1_0", IsNullable=false)]
    public class PeticionRegistroAnulacionDispensacion {
        
        private qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoCabeceraAgf agfField;
        
        private string dispensacionAnulableField;
        
        private string validadorField;
        
        private string observacionesField;
        
        public PeticionRegistroAnulacionDispensacion() {
            this.agfField = new qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoCabeceraAgf();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoCabeceraAgf agf {
            get {
                return this.agfField;
            }
            set {
                this.agfField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string dispensacionAnulable {
            get {
                return this.dispensacionAnulableField;
            }
            set {
                this.dispensacionAnulableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string validador {
            get {
                return this.validadorField;
            }
            set {
                this.validadorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string observaciones {
            get {
                return this.observacionesField;
            }
            set {
                this.observacionesField = value;
            }
        }
        
        public virtual PeticionRegistroAnulacionDispensacion Clone() {
            PeticionRegistroAnulacionDispensacion newObject = ((PeticionRegistroAnulacionDispensacion)(this.MemberwiseClone()));
            
            return newObject;
        }
    }
}
