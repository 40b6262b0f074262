namespace qualeRex.Beans.Ncd.API_NCD_ComunV3 {
    using System.Xml.Serialization;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    [System.Xml.Serialization.XmlRootAttribute("tipoPacienteSimple", Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class tipoPacienteSimple {
        
        private string tisField;
        
        private string nombreField;
        
        private string apellido1Field;
        
        private string apellido2Field;
        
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
        public string nombre {
            get {
                return this.nombreField;
            }
            set {
                this.nombreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string apellido1 {
            get {
                return this.apellido1Field;
            }
            set {
                this.apellido1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string apellido2 {
            get {
                return this.apellido2Field;
            }
            set {
                this.apellido2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public tipoModoIdentificacion modoIdentificacion {
            get {
                return this.modoIdentificacionField;
            }
            set {
                this.modoIdentificacionField = value;
            }
        }

        public virtual tipoPacienteSimple Clone()
        {
            return ((tipoPacienteSimple)(this.MemberwiseClone()));
        }
    }

    

}
