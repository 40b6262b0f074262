namespace qualeRex.Beans.Ncd.DEMO_PeticionSinFirma {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/PeticionDemoSinFirma/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute("DEMO_PeticionSinFirma", Namespace="http://NCD/eRezeta/request/PeticionDemoSinFirma/v1_0", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DemoType {
        private API_C.tipoCabeceraPeticionesNCD cabeceraField;
        private API_C.tipoIdentificacionPacienteEnFarmacia identificacionPacienteField;
        private object nombreField;
        
        public DemoType() {
            this.identificacionPacienteField = new API_C.tipoIdentificacionPacienteEnFarmacia();
            this.cabeceraField = new API_C.tipoCabeceraPeticionesNCD();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public API_C.tipoCabeceraPeticionesNCD Cabecera {
            get {
                return this.cabeceraField;
            }
            set {
                this.cabeceraField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public API_C.tipoIdentificacionPacienteEnFarmacia IdentificacionPaciente {
            get {
                return this.identificacionPacienteField;
            }
            set {
                this.identificacionPacienteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public object Nombre {
            get {
                return this.nombreField;
            }
            set {
                this.nombreField = value;
            }
        }
        
        public virtual DemoType Clone()
        {
            return ((DemoType)(this.MemberwiseClone()));
        }
    }
}
