using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace qualeRex.Beans.Ncd.API_NCD_ComunV3 {
    using qualeRex.Beans.Edis.Comu;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
	[XmlRoot(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0", IsNullable=true)]
	public class tipoDocumentoAnulacion {
        private System.DateTime fechaAnulacionField;
        private System.DateTime fechaDispensacionField;
        private tipoPacienteSimple pacienteField;
        private tipoFarmaciaBase farmaciaField;
        private tipoProfesionalFarmacia profesionalDispensadorField;
        private tipoProfesionalFarmacia profesionalFirmadorField;
        private tipoProfesionalFarmacia profesionalAnuladorField;
        private string idField;
        private tipoClaseCredito tipoCreditoField;
        private tipoElementoSimple elementoDispensadoField;
        private string numeroEnvasesDispensadosField;
        private tipoFinanciacionCredito tipoFinanciacionField;
        private tipoPrecios preciosField;
        private string observacionesField;
        public tipoDocumentoAnulacion() {
            this.preciosField = new tipoPrecios();
            this.elementoDispensadoField = new tipoElementoSimple();
            this.profesionalAnuladorField = new tipoProfesionalFarmacia();
            this.profesionalFirmadorField = new tipoProfesionalFarmacia();
            this.profesionalDispensadorField = new tipoProfesionalFarmacia();
            this.farmaciaField = new tipoFarmaciaBase();
            this.pacienteField = new tipoPacienteSimple();
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public System.DateTime fechaAnulacion {
            get {
                return this.fechaAnulacionField;
            }
            set {
                this.fechaAnulacionField = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public System.DateTime fechaDispensacion {
            get {
                return this.fechaDispensacionField;
            }
            set {
                this.fechaDispensacionField = value;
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
        public tipoFarmaciaBase farmacia {
            get {
                return this.farmaciaField;
            }
            set {
                this.farmaciaField = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public tipoProfesionalFarmacia profesionalDispensador {
            get {
                return this.profesionalDispensadorField;
            }
            set {
                this.profesionalDispensadorField = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public tipoProfesionalFarmacia profesionalFirmador {
            get {
                return this.profesionalFirmadorField;
            }
            set {
                this.profesionalFirmadorField = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public tipoProfesionalFarmacia profesionalAnulador {
            get {
                return this.profesionalAnuladorField;
            }
            set {
                this.profesionalAnuladorField = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger", Order=7)]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public tipoClaseCredito tipoCredito {
            get {
                return this.tipoCreditoField;
            }
            set {
                this.tipoCreditoField = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=9)]
        public tipoElementoSimple elementoDispensado {
            get {
                return this.elementoDispensadoField;
            }
            set {
                this.elementoDispensadoField = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger", Order=10)]
        public string numeroEnvasesDispensados {
            get {
                return this.numeroEnvasesDispensadosField;
            }
            set {
                this.numeroEnvasesDispensadosField = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=11)]
        public tipoFinanciacionCredito tipoFinanciacion {
            get {
                return this.tipoFinanciacionField;
            }
            set {
                this.tipoFinanciacionField = value;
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
        public string observaciones {
            get {
                return this.observacionesField;
            }
            set {
                this.observacionesField = value;
            }
        }

        public virtual tipoDocumentoAnulacion Clone() {
            return ((tipoDocumentoAnulacion)(this.MemberwiseClone()));
        }
    }
}
