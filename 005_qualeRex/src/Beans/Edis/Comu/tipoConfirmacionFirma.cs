namespace qualeRex.Beans.Edis.Comu {
    using qualeRex.Beans.Ncd.API_NCD_ComunV3;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.Xml.Serialization.XmlRootAttribute("tipoConfirmacionFirma", Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tipoConfirmacionFirma {
        
        private string idFarmaciaField;
        
        private string idPuestoField;
        
        private string ipPuestoField;
        
        private string idProfesionalField;
        
        private string idDispensacionField;
        
        private System.DateTime fechaField;
        
        private tipoOrigen origenField;
        
        private string idOperacionField;
        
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
        
        public virtual tipoConfirmacionFirma Clone() {
            return ((tipoConfirmacionFirma)(this.MemberwiseClone()));
        }
    }
}
