namespace qualeRex.Beans.Ncd.API_NCD_Comun_2 {
    using qualeRex.Beans.Ncd.API_NCD_ComunV3;
    using System;
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_ComunV3.0")]
    [System.Xml.Serialization.XmlRootAttribute("tipoPaciente", Namespace="http://NCD/eRezeta/request/API_NCD_ComunV3.0", IsNullable=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tipoPaciente {
        
        private string nombreField;
        
        private string apellido1Field;
        
        private string apellido2Field;
        
        private tipoSexo sexoField;
        
        private System.DateTime fechaNacimientoField;
        
        private tipoDocumentoIdentificacion documentoIdentificacionField;
        
        private string nassField;
        
        private tipoConsultaCopago copagoField;

        public tipoPaciente() {
            this.copagoField = new tipoConsultaCopago();
            this.documentoIdentificacionField = new tipoDocumentoIdentificacion();
        }
        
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
        public string apellido1 {
            get {
                return this.apellido1Field;
            }
            set {
                this.apellido1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string apellido2 {
            get {
                return this.apellido2Field;
            }
            set {
                this.apellido2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public tipoSexo sexo {
            get {
                return this.sexoField;
            }
            set {
                this.sexoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public System.DateTime fechaNacimiento {
            get {
                return this.fechaNacimientoField;
            }
            set {
                this.fechaNacimientoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public tipoDocumentoIdentificacion documentoIdentificacion {
            get {
                return this.documentoIdentificacionField;
            }
            set {
                this.documentoIdentificacionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public string nass {
            get {
                return this.nassField;
            }
            set {
                this.nassField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public tipoConsultaCopago copago {
            get {
                return this.copagoField;
            }
            set {
                this.copagoField = value;
            }
        }
        
        public virtual tipoPaciente Clone()
		{
			return ((tipoPaciente)(this.MemberwiseClone()));
		}
    }
}
