namespace qualeRex.Beans.Ncd.RespuestaMensajeLeido
{
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using qualeRex.Beans.Ncd.RespuestaAccion;

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://NCD/eRezeta/request/peticionesyrespuestas/RespuestaMensajeLeido/v1_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://NCD/eRezeta/request/peticionesyrespuestas/RespuestaMensajeLeido/v1_0", IsNullable=false)]
    public class tipoRespuestaMensajeLeido 
    {
        private tipoRespuestaOperacion respuestaOperacionField;

        private List<tipoMensajeFarmacia> listaMensajesField;

        public tipoRespuestaMensajeLeido()
        {
            this.listaMensajesField = new List<tipoMensajeFarmacia>();
            this.respuestaOperacionField = new tipoRespuestaOperacion();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public tipoRespuestaOperacion RespuestaOperacion
        {
            get
            {
                return this.respuestaOperacionField;
            }
            set
            {
                this.respuestaOperacionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Mensaje", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public List<tipoMensajeFarmacia> ListaMensajes
        {
            get
            {
                return this.listaMensajesField;
            }
            set
            {
                this.listaMensajesField = value;
            }
        }
        public virtual tipoRespuestaMensajeLeido Clone()
        {
            return ((tipoRespuestaMensajeLeido)(this.MemberwiseClone()));
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://NCD/eRezeta/request/peticionesyrespuestas/RespuestaMensajeLeido/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://NCD/eRezeta/request/peticionesyrespuestas/RespuestaMensajeLeido/v1_0", IsNullable=true)]
    public class tipoAdjunto 
    {
        private string nombreField;

        private byte[] archivoField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string Nombre
        {
            get
            {
                return this.nombreField;
            }
            set
            {
                this.nombreField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", Order=1)]
        public byte[] Archivo
        {
            get
            {
                return this.archivoField;
            }
            set
            {
                this.archivoField = value;
            }
        }
        public virtual tipoAdjunto Clone()
        {
            return ((tipoAdjunto)(this.MemberwiseClone()));
        }
    }
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://NCD/eRezeta/request/peticionesyrespuestas/RespuestaMensajeLeido/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://NCD/eRezeta/request/peticionesyrespuestas/RespuestaMensajeLeido/v1_0", IsNullable=true)]
    public class tipoMensajeFarmacia 
    {
        private string remitenteField;

        private System.Collections.Generic.List<string> destinatariosField;

        private string asuntoField;

        private string cuerpoField;

        private System.Collections.Generic.List<tipoAdjunto> adjuntosField;

        private bool urgenteField;

        public tipoMensajeFarmacia()
        {
            this.adjuntosField = new System.Collections.Generic.List<tipoAdjunto>();
            this.destinatariosField = new System.Collections.Generic.List<string>();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string Remitente
        {
            get
            {
                return this.remitenteField;
            }
            set
            {
                this.remitenteField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Destinatario", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public System.Collections.Generic.List<string> Destinatarios
        {
            get
            {
                return this.destinatariosField;
            }
            set
            {
                this.destinatariosField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string Asunto
        {
            get
            {
                return this.asuntoField;
            }
            set
            {
                this.asuntoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string Cuerpo
        {
            get
            {
                return this.cuerpoField;
            }
            set
            {
                this.cuerpoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Adjunto", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public System.Collections.Generic.List<tipoAdjunto> Adjuntos
        {
            get
            {
                return this.adjuntosField;
            }
            set
            {
                this.adjuntosField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public bool Urgente
        {
            get
            {
                return this.urgenteField;
            }
            set
            {
                this.urgenteField = value;
            }
        }
        public virtual tipoMensajeFarmacia Clone()
        {
            return ((tipoMensajeFarmacia)(this.MemberwiseClone()));
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://NCD/eRezeta/request/peticionesyrespuestas/RespuestaMensajeLeido/v1_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://NCD/eRezeta/request/peticionesyrespuestas/RespuestaMensajeLeido/v1_0", IsNullable=true)]
    public class tipoListaMensajesFarmacia 
    {
        private System.Collections.Generic.List<tipoMensajeFarmacia> mensajeField;

        public tipoListaMensajesFarmacia()
        {
            this.mensajeField = new System.Collections.Generic.List<tipoMensajeFarmacia>();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Mensaje", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public System.Collections.Generic.List<tipoMensajeFarmacia> Mensaje
        {
            get
            {
                return this.mensajeField;
            }
            set
            {
                this.mensajeField = value;
            }
        }
        public virtual tipoListaMensajesFarmacia Clone()
        {
            return ((tipoListaMensajesFarmacia)(this.MemberwiseClone()));
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://NCD/eRezeta/request/peticionesyrespuestas/RespuestaMensajeLeido/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://NCD/eRezeta/request/peticionesyrespuestas/RespuestaMensajeLeido/v1_0", IsNullable=true)]
    public class tipoListaAdjuntos 
    {
        private System.Collections.Generic.List<tipoAdjunto> adjuntoField;

        public tipoListaAdjuntos()
        {
            this.adjuntoField = new System.Collections.Generic.List<tipoAdjunto>();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Adjunto", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public System.Collections.Generic.List<tipoAdjunto> Adjunto
        {
            get
            {
                return this.adjuntoField;
            }
            set
            {
                this.adjuntoField = value;
            }
        }
        public virtual tipoListaAdjuntos Clone()
        {
            return ((tipoListaAdjuntos)(this.MemberwiseClone()));
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://NCD/eRezeta/request/peticionesyrespuestas/RespuestaMensajeLeido/v1_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://NCD/eRezeta/request/peticionesyrespuestas/RespuestaMensajeLeido/v1_0", IsNullable=true)]
    public class tipoListaDestinatarios 
    {
        private System.Collections.Generic.List<string> destinatarioField;

        public tipoListaDestinatarios()
        {
            this.destinatarioField = new System.Collections.Generic.List<string>();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Destinatario", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public System.Collections.Generic.List<string> Destinatario
        {
            get
            {
                return this.destinatarioField;
            }
            set
            {
                this.destinatarioField = value;
            }
        }
        public virtual tipoListaDestinatarios Clone()
        {
            return ((tipoListaDestinatarios)(this.MemberwiseClone()));
        }
    }
}
