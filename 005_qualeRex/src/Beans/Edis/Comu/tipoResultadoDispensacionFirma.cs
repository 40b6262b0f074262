namespace qualeRex.Beans.Edis.Comu {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.Xml.Serialization.XmlRootAttribute("tipoResultadoDispensacionFirma", Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tipoResultadoDispensacionFirma {
        
        private string idDispensacionField;
        
        private tipoAviso avisoField;
        
        public tipoResultadoDispensacionFirma() {
            this.avisoField = new tipoAviso();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0, DataType="positiveInteger")]
        public string idDispensacion {
            get {
                return this.idDispensacionField;
            }
            set {
                this.idDispensacionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public tipoAviso aviso {
            get {
                return this.avisoField;
            }
            set {
                this.avisoField = value;
            }
        }
        
        public virtual tipoResultadoDispensacionFirma Clone() {
            return ((tipoResultadoDispensacionFirma)(this.MemberwiseClone()));
        }
    }
}
