namespace qualeRex.Beans.Ncd.API_NCD_ComunV3 {
    using System.Xml.Serialization;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    [System.Xml.Serialization.XmlRootAttribute("tipoPrecios", Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class tipoPrecios {
        
        private double precioFacturacionEnvaseField;
        
        private double precioFacturacionEnvaseModificadoField;
        
        private bool precioFacturacionEnvaseModificadoFieldSpecified;
        
        private double precioMenorProductoField;
        
        private double importePacienteField;
        
        private double importeTotalField;
        
        private double aportacionTeoricaField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public double precioFacturacionEnvase {
            get {
                return this.precioFacturacionEnvaseField;
            }
            set {
                this.precioFacturacionEnvaseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public double precioFacturacionEnvaseModificado {
            get {
                return this.precioFacturacionEnvaseModificadoField;
            }
            set {
                this.precioFacturacionEnvaseModificadoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool precioFacturacionEnvaseModificadoSpecified {
            get {
                return this.precioFacturacionEnvaseModificadoFieldSpecified;
            }
            set {
                this.precioFacturacionEnvaseModificadoFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public double precioMenorProducto {
            get {
                return this.precioMenorProductoField;
            }
            set {
                this.precioMenorProductoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public double importePaciente {
            get {
                return this.importePacienteField;
            }
            set {
                this.importePacienteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public double importeTotal {
            get {
                return this.importeTotalField;
            }
            set {
                this.importeTotalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public double aportacionTeorica {
            get {
                return this.aportacionTeoricaField;
            }
            set {
                this.aportacionTeoricaField = value;
            }
        }

        public virtual tipoPrecios Clone()
        {
            return ((tipoPrecios)(this.MemberwiseClone()));
        }
    }
}
