namespace qualeRex.Beans.Ncd.RespuestaTablasDiligencias
{
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaTablasDiligencias/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/RespuestaTablasDiligencias/v1_0", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RespuestaTablasDiligencias {
        
        private System.Collections.Generic.List<tipoTablaTipos> tablaTiposField;
        
        private System.Collections.Generic.List<tipoTablaMotivos> tablaMotivosField;
        
        public RespuestaTablasDiligencias() {
            this.tablaMotivosField = new System.Collections.Generic.List<tipoTablaMotivos>();
            this.tablaTiposField = new System.Collections.Generic.List<tipoTablaTipos>();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("tablaTipos", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public System.Collections.Generic.List<tipoTablaTipos> tablaTipos {
            get {
                return this.tablaTiposField;
            }
            set {
                this.tablaTiposField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("tablaMotivos", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public System.Collections.Generic.List<tipoTablaMotivos> tablaMotivos {
            get {
                return this.tablaMotivosField;
            }
            set {
                this.tablaMotivosField = value;
            }
        }
        
        public virtual RespuestaTablasDiligencias Clone() {
            return ((RespuestaTablasDiligencias)(this.MemberwiseClone()));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/RespuestaTablasDiligencias/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/RespuestaTablasDiligencias/v1_0", IsNullable=true)]
    public class tipoTablaTipos {
        
        private string idTipoField;
        
        private string descTipoField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string idTipo {
            get {
                return this.idTipoField;
            }
            set {
                this.idTipoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string descTipo {
            get {
                return this.descTipoField;
            }
            set {
                this.descTipoField = value;
            }
        }
        
        public virtual tipoTablaTipos Clone() {
            return ((tipoTablaTipos)(this.MemberwiseClone()));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/RespuestaTablasDiligencias/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/RespuestaTablasDiligencias/v1_0", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tipoTablaMotivos {
        
        private string idMotivoField;
        
        private string descMotivoField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string idMotivo {
            get {
                return this.idMotivoField;
            }
            set {
                this.idMotivoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string descMotivo {
            get {
                return this.descMotivoField;
            }
            set {
                this.descMotivoField = value;
            }
        }
        
        public virtual tipoTablaMotivos Clone() {
            return ((tipoTablaMotivos)(this.MemberwiseClone()));
        }
    }
}
