namespace qualeRex.Beans.Ncd.API_NCD_ComunV3 {
    using qualeRex.Beans.Edis.Comu;
    using System;
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    [System.Xml.Serialization.XmlRootAttribute("tipoPrescripcion", Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0", IsNullable=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tipoPrescripcion {
        
        private string ordenField;
        
        private string idField;
        
        private tipoClasePrescripcion tipoField;
        
        private System.DateTime fechaRevisionField;
        
        private bool fechaRevisionFieldSpecified;
        
        private System.DateTime fechaFinalizacionField;
        
        private bool fechaFinalizacionFieldSpecified;
        
        private tipoProfesionalPrescriptor profesionalPrescriptorField;
        
        private string maxNumEnvasesDemandaField;
        
        private bool tieneJustificacionTerapeuticaField;
        
        private bool selloCampaniaSanitariaField;
        
        private tipoElementoPrescrito elementoPrescritoField;
        
        private System.DateTime fechaProximaRecogidaField;
        
        private tipoMarcas marcasField;
        
        private string advertenciasFarmaceuticoField;
        
        private System.Collections.Generic.List<tipoCredito> creditoField;
        
        private tipoEstadoVisado estadoVisadoField;
        
        private bool estadoVisadoFieldSpecified;
        
        private tipoDispensacionSimple ultimaDispensacionField;
        
        public tipoPrescripcion() {
            this.ultimaDispensacionField = new tipoDispensacionSimple();
            this.creditoField = new System.Collections.Generic.List<tipoCredito>();
            this.marcasField = new tipoMarcas();
            this.elementoPrescritoField = new tipoElementoPrescrito();
            this.profesionalPrescriptorField = new tipoProfesionalPrescriptor();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string orden {
            get {
                return this.ordenField;
            }
            set {
                this.ordenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public tipoClasePrescripcion tipo {
            get {
                return this.tipoField;
            }
            set {
                this.tipoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public System.DateTime fechaRevision {
            get {
                return this.fechaRevisionField;
            }
            set {
                this.fechaRevisionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fechaRevisionSpecified {
            get {
                return this.fechaRevisionFieldSpecified;
            }
            set {
                this.fechaRevisionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public System.DateTime fechaFinalizacion {
            get {
                return this.fechaFinalizacionField;
            }
            set {
                this.fechaFinalizacionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fechaFinalizacionSpecified {
            get {
                return this.fechaFinalizacionFieldSpecified;
            }
            set {
                this.fechaFinalizacionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public tipoProfesionalPrescriptor profesionalPrescriptor {
            get {
                return this.profesionalPrescriptorField;
            }
            set {
                this.profesionalPrescriptorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public string maxNumEnvasesDemanda {
            get {
                return this.maxNumEnvasesDemandaField;
            }
            set {
                this.maxNumEnvasesDemandaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public bool tieneJustificacionTerapeutica {
            get {
                return this.tieneJustificacionTerapeuticaField;
            }
            set {
                this.tieneJustificacionTerapeuticaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public bool selloCampaniaSanitaria {
            get {
                return this.selloCampaniaSanitariaField;
            }
            set {
                this.selloCampaniaSanitariaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=9)]
        public tipoElementoPrescrito elementoPrescrito {
            get {
                return this.elementoPrescritoField;
            }
            set {
                this.elementoPrescritoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=10)]
        public System.DateTime fechaProximaRecogida {
            get {
                return this.fechaProximaRecogidaField;
            }
            set {
                this.fechaProximaRecogidaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=11)]
        public tipoMarcas marcas {
            get {
                return this.marcasField;
            }
            set {
                this.marcasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=12)]
        public string advertenciasFarmaceutico {
            get {
                return this.advertenciasFarmaceuticoField;
            }
            set {
                this.advertenciasFarmaceuticoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("credito", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=13)]
        public System.Collections.Generic.List<tipoCredito> credito {
            get {
                return this.creditoField;
            }
            set {
                this.creditoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=14)]
        public tipoEstadoVisado estadoVisado {
            get {
                return this.estadoVisadoField;
            }
            set {
                this.estadoVisadoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool estadoVisadoSpecified {
            get {
                return this.estadoVisadoFieldSpecified;
            }
            set {
                this.estadoVisadoFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=15)]
        public tipoDispensacionSimple ultimaDispensacion {
            get {
                return this.ultimaDispensacionField;
            }
            set {
                this.ultimaDispensacionField = value;
            }
        }
        
        public virtual tipoPrescripcion Clone()
		{
			return ((tipoPrescripcion)(this.MemberwiseClone()));
		}
    }
}
