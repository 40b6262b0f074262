namespace qualeRex.Beans.Ncd.RespuestaConsultaInformacionAdicionalPrescripcion {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaConsultaInformacionAdicionalPrescripcion/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/RespuestaConsultaInformacionAdicionalPrescripcion/v1_0", IsNullable=false)]
    public partial class RespuestaConsultaInformacionAdicionalPrescripcion {
        
        private API_NCD_ComunV3.tipoAviso avisoField;
        
        private RespuestaConsultaInformacionAdicionalPrescripcionResultado resultadoField;
        
        public RespuestaConsultaInformacionAdicionalPrescripcion() {
            this.resultadoField = new RespuestaConsultaInformacionAdicionalPrescripcionResultado();
            this.avisoField = new API_NCD_ComunV3.tipoAviso();
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public API_NCD_ComunV3.tipoAviso aviso {
            get {
                return this.avisoField;
            }
            set {
                this.avisoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public RespuestaConsultaInformacionAdicionalPrescripcionResultado resultado {
            get {
                return this.resultadoField;
            }
            set {
                this.resultadoField = value;
            }
        }
        
        public virtual RespuestaConsultaInformacionAdicionalPrescripcion Clone() {
            return ((RespuestaConsultaInformacionAdicionalPrescripcion)(this.MemberwiseClone()));
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaConsultaInformacionAdicionalPrescripcion/v1_0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RespuestaConsultaInformacionAdicionalPrescripcionResultado {
        
        private API_NCD_ComunV3.tipoPrescripcionInfoAdicional prescripcionField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public API_NCD_ComunV3.tipoPrescripcionInfoAdicional prescripcion {
            get {
                return this.prescripcionField;
            }
            set {
                this.prescripcionField = value;
            }
        }
        
        public virtual RespuestaConsultaInformacionAdicionalPrescripcionResultado Clone() {
            return ((RespuestaConsultaInformacionAdicionalPrescripcionResultado)(this.MemberwiseClone()));
        }
    }
}
