namespace qualeRex.Beans.Ncd.RespuestaConsultaTratamientoActivo
{
    using System.Xml.Serialization;
    using qualeRex.Beans.Ncd.API_NCD_C;
    using qualeRex.Beans.Ncd.API_NCD_ComunV3;
    using tipoPaciente = qualeRex.Beans.Ncd.API_NCD_C.tipoPaciente;
    using tipoPrescripcion = qualeRex.Beans.Ncd.API_NCD_C.tipoPrescripcion;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaConsultaTratamientoActivo/v1_0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("RespuestaConsultaTratamientoActivo", Namespace="http://NCD/eRezeta/request/RespuestaConsultaTratamientoActivo/v1_0", IsNullable=false)]
    public class RespuestaConsultaTratamientoActivo
    {
        public RespuestaConsultaTratamientoActivo()
        {
            this.resultadoField = new RespuestaConsultaTratamientoActivoResultado();
            this.avisoField = new tipoAviso();
        }

        private tipoAviso avisoField;

        private RespuestaConsultaTratamientoActivoResultado resultadoField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public tipoAviso aviso
        {
            get
            {
                return this.avisoField;
            }
            set
            {
                this.avisoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public RespuestaConsultaTratamientoActivoResultado resultado
        {
            get
            {
                return this.resultadoField;
            }
            set
            {
                this.resultadoField = value;
            }
        }
        public virtual RespuestaConsultaTratamientoActivo Clone()
        {
            return ((RespuestaConsultaTratamientoActivo)(this.MemberwiseClone()));
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaConsultaTratamientoActivo/v1_0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RespuestaConsultaTratamientoActivoResultado
    {
        public RespuestaConsultaTratamientoActivoResultado()
        {
            this.prescripcionField = new System.Collections.Generic.List<tipoPrescripcion>();
        }

        private tipoPaciente pacienteField;

        private System.Collections.Generic.List<tipoPrescripcion> prescripcionField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public tipoPaciente paciente
        {
            get
            {
                return this.pacienteField;
            }
            set
            {
                this.pacienteField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("prescripcion", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public System.Collections.Generic.List<tipoPrescripcion> prescripcion
        {
            get
            {
                return this.prescripcionField;
            }
            set
            {
                this.prescripcionField = value;
            }
        }
        public virtual RespuestaConsultaTratamientoActivoResultado Clone()
        {
            return ((RespuestaConsultaTratamientoActivoResultado)(this.MemberwiseClone()));
        }
    }
}
