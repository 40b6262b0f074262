namespace qualeRex.Beans.Edis.Comu {
    using qualeRex.Beans.Ncd.API_NCD_ComunV3;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.Xml.Serialization.XmlRootAttribute("tipoFiltrosConfirmacionesOperaciones", Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tipoFiltrosConfirmacionesOperaciones {
        
        private tipoOrigen origenField;
        
        private tipoPeriodoFechaHora periodoField;
        
        private System.Collections.Generic.List<string> idFarmaciaField;
        
        public tipoFiltrosConfirmacionesOperaciones() {
            this.idFarmaciaField = new System.Collections.Generic.List<string>();
            this.periodoField = new tipoPeriodoFechaHora();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public tipoOrigen origen {
            get {
                return this.origenField;
            }
            set {
                this.origenField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public tipoPeriodoFechaHora periodo {
            get {
                return this.periodoField;
            }
            set {
                this.periodoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("idFarmacia", Order=2)]
        public System.Collections.Generic.List<string> idFarmacia {
            get {
                return this.idFarmaciaField;
            }
            set {
                this.idFarmaciaField = value;
            }
        }
        
        public virtual tipoFiltrosConfirmacionesOperaciones Clone() {
            return ((tipoFiltrosConfirmacionesOperaciones)(this.MemberwiseClone()));
        }
    }
}
