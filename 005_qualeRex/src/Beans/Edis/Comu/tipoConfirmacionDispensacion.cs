namespace qualeRex.Beans.Edis.Comu {
    using qualeRex.Beans.Ncd.API_NCD_ComunV3;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.Xml.Serialization.XmlRootAttribute("tipoConfirmacionDispensacion", Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tipoConfirmacionDispensacion {
        
        private string idFarmaciaField;
        
        private string idPuestoField;
        
        private string ipPuestoField;
        
        private string idProfesionalField;
        
        private string idDispensacionField;
        
        private System.DateTime fechaField;
        
        private tipoOrigen origenField;
        
        private string idOperacionField;
        
        private string idProfesionalAutorizadorField;
        
        private string idCreditoImpresoField;
        
        private bool esFirmadaField;
        
        private bool tieneJustificacionTerapeuticaField;
        
        private tipoElementoSimple elementoPrescritoField;
        
        private tipoElementoSimple elementoDispensadoField;
        
        private string numEnvasesPrescritosField;
        
        private string numEnvasesDispensadosField;
        
        private tipoDiligencia diligenciaField;
        
        private bool selloCampaniaSanitariaField;
        
        private tipoFarmaciaPaciente farmaciaPacienteField;
        
        private tipoPrecios preciosField;
        
        public tipoConfirmacionDispensacion() {
            this.preciosField = new tipoPrecios();
            this.farmaciaPacienteField = new tipoFarmaciaPaciente();
            this.diligenciaField = new tipoDiligencia();
            this.elementoDispensadoField = new tipoElementoSimple();
            this.elementoPrescritoField = new tipoElementoSimple();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string idFarmacia {
            get {
                return this.idFarmaciaField;
            }
            set {
                this.idFarmaciaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string idPuesto {
            get {
                return this.idPuestoField;
            }
            set {
                this.idPuestoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ipPuesto {
            get {
                return this.ipPuestoField;
            }
            set {
                this.ipPuestoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string idProfesional {
            get {
                return this.idProfesionalField;
            }
            set {
                this.idProfesionalField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4, DataType="positiveInteger")]
        public string idDispensacion {
            get {
                return this.idDispensacionField;
            }
            set {
                this.idDispensacionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime fecha {
            get {
                return this.fechaField;
            }
            set {
                this.fechaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public tipoOrigen origen {
            get {
                return this.origenField;
            }
            set {
                this.origenField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string idOperacion {
            get {
                return this.idOperacionField;
            }
            set {
                this.idOperacionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string idProfesionalAutorizador {
            get {
                return this.idProfesionalAutorizadorField;
            }
            set {
                this.idProfesionalAutorizadorField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=9, DataType="positiveInteger")]
        public string idCreditoImpreso {
            get {
                return this.idCreditoImpresoField;
            }
            set {
                this.idCreditoImpresoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public bool esFirmada {
            get {
                return this.esFirmadaField;
            }
            set {
                this.esFirmadaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public bool tieneJustificacionTerapeutica {
            get {
                return this.tieneJustificacionTerapeuticaField;
            }
            set {
                this.tieneJustificacionTerapeuticaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public tipoElementoSimple elementoPrescrito {
            get {
                return this.elementoPrescritoField;
            }
            set {
                this.elementoPrescritoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public tipoElementoSimple elementoDispensado {
            get {
                return this.elementoDispensadoField;
            }
            set {
                this.elementoDispensadoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=14, DataType="positiveInteger")]
        public string numEnvasesPrescritos {
            get {
                return this.numEnvasesPrescritosField;
            }
            set {
                this.numEnvasesPrescritosField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=15, DataType="positiveInteger")]
        public string numEnvasesDispensados {
            get {
                return this.numEnvasesDispensadosField;
            }
            set {
                this.numEnvasesDispensadosField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public tipoDiligencia diligencia {
            get {
                return this.diligenciaField;
            }
            set {
                this.diligenciaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public bool selloCampaniaSanitaria {
            get {
                return this.selloCampaniaSanitariaField;
            }
            set {
                this.selloCampaniaSanitariaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public tipoFarmaciaPaciente farmaciaPaciente {
            get {
                return this.farmaciaPacienteField;
            }
            set {
                this.farmaciaPacienteField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public tipoPrecios precios {
            get {
                return this.preciosField;
            }
            set {
                this.preciosField = value;
            }
        }
        
        public virtual tipoConfirmacionDispensacion Clone() {
            return ((tipoConfirmacionDispensacion)(this.MemberwiseClone()));
        }
    }
}
