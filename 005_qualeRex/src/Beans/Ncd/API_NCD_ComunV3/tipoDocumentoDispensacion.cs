using System;
using System.ComponentModel;
using System.Xml.Serialization;


namespace qualeRex.Beans.Ncd.API_NCD_ComunV3
{
    using qualeRex.Beans.Edis.Comu;
    [XmlRoot(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0", IsNullable=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    public class tipoDocumentoDispensacion {
        private System.DateTime fechaDispensacionField;
        private string idPrescripcionField;
        private tipoPacienteSimple pacienteField;
        private tipoProfesionalPrescriptor profesionalPrescriptorField;
        private tipoFarmacia farmaciaField;
        private tipoProfesionalFarmacia profesionalDispensadorField;
        private tipoProfesionalFarmacia profesionalAutorizadorField;
        private bool tieneJustificacionTerapeuticaField;
        private bool selloCampaniaSanitariaField;
        private tipoCreditoPropuesto creditoPropuestoField;
        private tipoElementoSinVDM elementoDispensadoField;
        private string numeroEnvasesDispensadosField;
        private tipoPrecios preciosField;
        private tipoDocumentoIdentificacion identificacionEstupefacientesField;
        private tipoDiligencia diligenciaField;
        private bool visadoPorIndicacionField;
        private bool visadoPorIndicacionFieldSpecified;
        private bool financiadoPorRecetaField;
        public tipoDocumentoDispensacion() {
            this.diligenciaField = new tipoDiligencia();
            this.identificacionEstupefacientesField = new tipoDocumentoIdentificacion();
            this.preciosField = new tipoPrecios();
            this.elementoDispensadoField = new tipoElementoSinVDM();
            this.creditoPropuestoField = new tipoCreditoPropuesto();
            this.profesionalAutorizadorField = new tipoProfesionalFarmacia();
            this.profesionalDispensadorField = new tipoProfesionalFarmacia();
            this.farmaciaField = new tipoFarmacia();
            this.profesionalPrescriptorField = new tipoProfesionalPrescriptor();
            this.pacienteField = new tipoPacienteSimple();
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public System.DateTime fechaDispensacion {
            get {
                return this.fechaDispensacionField;
            }
            set {
                this.fechaDispensacionField = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string idPrescripcion {
            get {
                return this.idPrescripcionField;
            }
            set {
                this.idPrescripcionField = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public tipoPacienteSimple paciente {
            get {
                return this.pacienteField;
            }
            set {
                this.pacienteField = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public tipoProfesionalPrescriptor profesionalPrescriptor {
            get {
                return this.profesionalPrescriptorField;
            }
            set {
                this.profesionalPrescriptorField = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public tipoFarmacia farmacia {
            get {
                return this.farmaciaField;
            }
            set {
                this.farmaciaField = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public tipoProfesionalFarmacia profesionalDispensador {
            get {
                return this.profesionalDispensadorField;
            }
            set {
                this.profesionalDispensadorField = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public tipoProfesionalFarmacia profesionalAutorizador {
            get {
                return this.profesionalAutorizadorField;
            }
            set {
                this.profesionalAutorizadorField = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public bool tieneJustificacionTerapeutica {
            get {
                return this.tieneJustificacionTerapeuticaField;
            }
            set {
                this.tieneJustificacionTerapeuticaField = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public bool selloCampaniaSanitaria {
            get {
                return this.selloCampaniaSanitariaField;
            }
            set {
                this.selloCampaniaSanitariaField = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=9)]
        public tipoCreditoPropuesto creditoPropuesto {
            get {
                return this.creditoPropuestoField;
            }
            set {
                this.creditoPropuestoField = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=10)]
        public tipoElementoSinVDM elementoDispensado {
            get {
                return this.elementoDispensadoField;
            }
            set {
                this.elementoDispensadoField = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger", Order=11)]
        public string numeroEnvasesDispensados {
            get {
                return this.numeroEnvasesDispensadosField;
            }
            set {
                this.numeroEnvasesDispensadosField = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=12)]
        public tipoPrecios precios {
            get {
                return this.preciosField;
            }
            set {
                this.preciosField = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=13)]
        public tipoDocumentoIdentificacion identificacionEstupefacientes {
            get {
                return this.identificacionEstupefacientesField;
            }
            set {
                this.identificacionEstupefacientesField = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=14)]
        public tipoDiligencia diligencia {
            get {
                return this.diligenciaField;
            }
            set {
                this.diligenciaField = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=15)]
        public bool visadoPorIndicacion {
            get {
                return this.visadoPorIndicacionField;
            }
            set {
                this.visadoPorIndicacionField = value;
            }
        }
        [XmlIgnore]
        public bool visadoPorIndicacionSpecified {
            get {
                return this.visadoPorIndicacionFieldSpecified;
            }
            set {
                this.visadoPorIndicacionFieldSpecified = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=16)]
        public bool financiadoPorReceta {
            get {
                return this.financiadoPorRecetaField;
            }
            set {
                this.financiadoPorRecetaField = value;
            }
        }

        public virtual tipoDocumentoDispensacion Clone() {
            return ((tipoDocumentoDispensacion)(this.MemberwiseClone()));
        }
    }
}
