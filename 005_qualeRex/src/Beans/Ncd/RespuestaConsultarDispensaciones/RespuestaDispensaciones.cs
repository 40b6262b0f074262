namespace qualeRex.Beans.Ncd.RespuestaConsultarDispensaciones {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaConsultarDispensaciones/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/RespuestaConsultarDispensaciones/v1_0", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RespuestaDispensaciones {
        private System.DateTime fechaSincronizacionField;
        private System.Collections.Generic.List<RespuestaDispensacionesItem> dispensacionesField;
        
        public RespuestaDispensaciones() {
            this.dispensacionesField = new System.Collections.Generic.List<RespuestaDispensacionesItem>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.DateTime FechaSincronizacion {
            get {
                return this.fechaSincronizacionField;
            }
            set {
                this.fechaSincronizacionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Item", IsNullable=false)]
        public System.Collections.Generic.List<RespuestaDispensacionesItem> Dispensaciones {
            get {
                return this.dispensacionesField;
            }
            set {
                this.dispensacionesField = value;
            }
        }
        
        public virtual RespuestaDispensaciones Clone()
        {
            return ((RespuestaDispensaciones)(this.MemberwiseClone()));
        }
    }
}
