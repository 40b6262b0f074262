namespace qualeRex.Beans.Ncd.RespuestaPeticionInformacionDispensaciones {
    using System.Xml.Serialization;
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/RespuestaPeticionInformacionDispensaciones/v1_0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("RespuestaPeticionInformacionDispensaciones", Namespace="http://NCD/eRezeta/request/RespuestaPeticionInformacionDispensaciones/v1_0", IsNullable=false)]
    public partial class tipoRespuestaPeticionInformacionDispensaciones {
        
        private tipoRespuestaOperacion respuestaOperacionField;
        
        private System.Collections.Generic.List<tipoListaInformacion> listaInformacionField;
        
        public tipoRespuestaPeticionInformacionDispensaciones() {
            this.listaInformacionField = new System.Collections.Generic.List<tipoListaInformacion>();
            this.respuestaOperacionField = new tipoRespuestaOperacion();
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public tipoRespuestaOperacion RespuestaOperacion {
            get {
                return this.respuestaOperacionField;
            }
            set {
                this.respuestaOperacionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("ListaInformacion", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public System.Collections.Generic.List<tipoListaInformacion> ListaInformacion {
            get {
                return this.listaInformacionField;
            }
            set {
                this.listaInformacionField = value;
            }
        }
        
        public virtual tipoRespuestaPeticionInformacionDispensaciones Clone() {
            return ((tipoRespuestaPeticionInformacionDispensaciones)(this.MemberwiseClone()));
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://NCD/eRezeta/request/RespuestaPeticionInformacionDispensaciones/v1_0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://NCD/eRezeta/request/RespuestaPeticionInformacionDispensaciones/v1_0", IsNullable=true)]
	public partial class tipoRespuestaOperacion
	{
		private System.DateTime fechaHoraField;
        
        private tipoRespuestaOperacionCodigoRespuesta codigoRespuestaField;
        
        private string descripcionCortaField;
        
        private string descripcionField;

		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public System.DateTime FechaHora {
            get {
                return this.fechaHoraField;
            }
            set {
                this.fechaHoraField = value;
            }
        }

		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public tipoRespuestaOperacionCodigoRespuesta CodigoRespuesta {
            get {
                return this.codigoRespuestaField;
            }
            set {
                this.codigoRespuestaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string DescripcionCorta {
            get {
                return this.descripcionCortaField;
            }
            set {
                this.descripcionCortaField = value;
            }
        }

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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://NCD/eRezeta/request/RespuestaPeticionInformacionDispensaciones/v1_0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://NCD/eRezeta/request/RespuestaPeticionInformacionDispensaciones/v1_0", IsNullable=true)]
	public partial class tipoListaInformacion
	{
		private System.DateTime diaField;

		private bool diaFieldSpecified;

		private byte[] archivoField;

		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public System.DateTime Dia {
            get {
                return this.diaField;
            }
            set {
                this.diaField = value;
            }
        }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DiaSpecified {
            get {
                return this.diaFieldSpecified;
            }
            set {
                this.diaFieldSpecified = value;
            }
        }

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "base64Binary", Order = 1)]
        public byte[] Archivo {
            get {
                return this.archivoField;
            }
            set {
                this.archivoField = value;
            }
        }
        
        public virtual tipoListaInformacion Clone() {
            return ((tipoListaInformacion)(this.MemberwiseClone()));
        }
    }
}
