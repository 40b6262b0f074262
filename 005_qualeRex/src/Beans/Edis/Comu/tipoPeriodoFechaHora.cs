namespace qualeRex.Beans.Edis.Comu {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.Xml.Serialization.XmlRootAttribute("tipoPeriodoFechaHora", Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tipoPeriodoFechaHora {
        
        private System.DateTime fechaInicioField;
        
        private System.DateTime fechaFinField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.DateTime fechaInicio {
            get {
                return this.fechaInicioField;
            }
            set {
                this.fechaInicioField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime fechaFin {
            get {
                return this.fechaFinField;
            }
            set {
                this.fechaFinField = value;
            }
        }
        
        public virtual tipoPeriodoFechaHora Clone() {
            return ((tipoPeriodoFechaHora)(this.MemberwiseClone()));
        }
    }
}
