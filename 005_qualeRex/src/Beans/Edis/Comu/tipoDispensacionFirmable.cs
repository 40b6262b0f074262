namespace qualeRex.Beans.Edis.Comu {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.Xml.Serialization.XmlRootAttribute("tipoDispensacionFirmable", Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tipoDispensacionFirmable {
        
        private string idField;
        
        private tipoDatoEncriptado documentoDispensacionField;
        
        public tipoDispensacionFirmable() {
            this.documentoDispensacionField = new tipoDatoEncriptado();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0, DataType="positiveInteger")]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public tipoDatoEncriptado documentoDispensacion {
            get {
                return this.documentoDispensacionField;
            }
            set {
                this.documentoDispensacionField = value;
            }
        }
        
        public virtual tipoDispensacionFirmable Clone() {
            return ((tipoDispensacionFirmable)(this.MemberwiseClone()));
        }
    }
}
