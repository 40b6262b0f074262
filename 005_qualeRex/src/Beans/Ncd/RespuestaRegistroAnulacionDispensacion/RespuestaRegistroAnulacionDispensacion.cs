namespace qualeRex.Beans.Ncd.RespuestaRegistroAnulacionDispensacion {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaRegistroAnulacionDispensacion/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/RespuestaRegistroAnulacionDispensacion/v1_0", IsNullable=false)]
    public class RespuestaRegistroAnulacionDispensacion {
        private API_NCD_ComunV3.tipoAviso avisoField;
        
        public RespuestaRegistroAnulacionDispensacion() {
            this.avisoField = new API_NCD_ComunV3.tipoAviso();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public API_NCD_ComunV3.tipoAviso aviso {
            get {
                return this.avisoField;
            }
            set {
                this.avisoField = value;
            }
        }
        
        public virtual RespuestaRegistroAnulacionDispensacion Clone()
        {
            return ((RespuestaRegistroAnulacionDispensacion)(this.MemberwiseClone()));
        }
    }
}
