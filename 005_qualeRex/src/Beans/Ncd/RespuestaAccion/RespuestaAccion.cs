namespace qualeRex.Beans.Ncd.RespuestaAccion
{
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/RespuestaAccion/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute("RespuestaAccion", Namespace="http://NCD/eRezeta/request/RespuestaAccion/v1_0", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RespuestaAccionType {
        
        private tipoRespuestaOperacion respuestaOperacionField;
        
        public RespuestaAccionType() {
            this.respuestaOperacionField = new tipoRespuestaOperacion();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public tipoRespuestaOperacion RespuestaOperacion {
            get {
                return this.respuestaOperacionField;
            }
            set {
                this.respuestaOperacionField = value;
            }
        }
        
        public virtual RespuestaAccionType Clone() {
            return ((RespuestaAccionType)(this.MemberwiseClone()));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/RespuestaAccion/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/RespuestaAccion/v1_0", IsNullable=true)]
    public class tipoRespuestaOperacion {
        
        private System.DateTime fechaHoraField;
        
        private string descripcionCortaField;
        
        private string codigoRespuestaField;
        
        private string descripcionField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public System.DateTime FechaHora {
            get {
                return this.fechaHoraField;
            }
            set {
                this.fechaHoraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string DescripcionCorta {
            get {
                return this.descripcionCortaField;
            }
            set {
                this.descripcionCortaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer", Order=2)]
        public string CodigoRespuesta {
            get {
                return this.codigoRespuestaField;
            }
            set {
                this.codigoRespuestaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string Descripcion {
            get {
                return this.descripcionField;
            }
            set {
                this.descripcionField = value;
            }
        }
        
        public virtual tipoRespuestaOperacion Clone() {
            return ((tipoRespuestaOperacion)(this.MemberwiseClone()));
        }
    }
}
