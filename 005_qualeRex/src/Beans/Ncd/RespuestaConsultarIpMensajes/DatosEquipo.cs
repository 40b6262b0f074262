namespace qualeRex.Beans.Ncd.RespuestaConsultarIpMensajes {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace= "http://NCD/eRezeta/request/RespuestaConsultarIpMensajes/v1_0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/RespuestaConsultarIpMensajes/v1_0", IsNullable=false)]
    public partial class DatosEquipo {
        
        private string ipActualField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string IpActual {
            get {
                return this.ipActualField;
            }
            set {
                this.ipActualField = value;
            }
        }
        
        public virtual DatosEquipo Clone() {
            return ((DatosEquipo)(this.MemberwiseClone()));
        }
    }
}
