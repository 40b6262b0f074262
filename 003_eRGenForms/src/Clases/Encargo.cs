namespace eRGenForms.Clases {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class Encargo {
        
        private StringValor fechaEncargoField;
        
        private StringValor idVendedorField;
        
        private StringValor idClienteField;
        
        private ClienteDePaso clientePasoField;
        
        private StringValor idArticuField;
        
        private StringValor unidadesField;
        
        private StringValor fechaEntregaField;
        
        private StringValor reservarUnidadesEncargadasField;
        
        private StringValor entregaDeRecetaField;
        
        private StringValor entregaACtaField;
        
        private StringValor estadoField;
        
        private StringValor situacionField;
        
        private StringValor observacionesField;
        
        private StringValor imprimirObservacionesField;
        
        private StringValor[] ordenesField;
        
        private Pedido pedidoRealizarField;
        
        private StringValor diasRecogidaField;
        
        public Encargo() {
            this.fechaEncargoField = new StringValor();
            this.idVendedorField = new StringValor();
            this.idClienteField = new StringValor();
            this.clientePasoField = new ClienteDePaso();
            this.idArticuField = new StringValor();
            this.unidadesField = new StringValor();
            this.fechaEntregaField = new StringValor();
            this.reservarUnidadesEncargadasField = new StringValor();
            this.entregaDeRecetaField = new StringValor();
            this.entregaACtaField = new StringValor();
            this.estadoField = new StringValor();
            this.situacionField = new StringValor();
            this.observacionesField = new StringValor();
            this.imprimirObservacionesField = new StringValor();
            this.pedidoRealizarField = new Pedido();
            this.diasRecogidaField = new StringValor();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public StringValor FechaEncargo {
            get {
                return this.fechaEncargoField;
            }
            set {
                this.fechaEncargoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public StringValor IdVendedor {
            get {
                return this.idVendedorField;
            }
            set {
                this.idVendedorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public StringValor IdCliente {
            get {
                return this.idClienteField;
            }
            set {
                this.idClienteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ClienteDePaso ClientePaso {
            get {
                return this.clientePasoField;
            }
            set {
                this.clientePasoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public StringValor IdArticu {
            get {
                return this.idArticuField;
            }
            set {
                this.idArticuField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public StringValor Unidades {
            get {
                return this.unidadesField;
            }
            set {
                this.unidadesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public StringValor FechaEntrega {
            get {
                return this.fechaEntregaField;
            }
            set {
                this.fechaEntregaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public StringValor ReservarUnidadesEncargadas {
            get {
                return this.reservarUnidadesEncargadasField;
            }
            set {
                this.reservarUnidadesEncargadasField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public StringValor EntregaDeReceta {
            get {
                return this.entregaDeRecetaField;
            }
            set {
                this.entregaDeRecetaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public StringValor EntregaACta {
            get {
                return this.entregaACtaField;
            }
            set {
                this.entregaACtaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public StringValor Estado {
            get {
                return this.estadoField;
            }
            set {
                this.estadoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public StringValor Situacion {
            get {
                return this.situacionField;
            }
            set {
                this.situacionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public StringValor Observaciones {
            get {
                return this.observacionesField;
            }
            set {
                this.observacionesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public StringValor ImprimirObservaciones {
            get {
                return this.imprimirObservacionesField;
            }
            set {
                this.imprimirObservacionesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Ordenes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public StringValor[] Ordenes {
            get {
                return this.ordenesField;
            }
            set {
                this.ordenesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Pedido", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Pedido PedidoRealizar {
            get {
                return this.pedidoRealizarField;
            }
            set {
                this.pedidoRealizarField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DiasRecogida", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public StringValor DiasRecogida {
            get {
                return this.diasRecogidaField;
            }
            set {
                this.diasRecogidaField = value;
            }
        }
        
        public static string OrdenAceptar = "Aceptar";
        public static string OrdenPedir = "Pedir";
        public static string TRUE = "True";
        public static string FALSE = "False";
        public virtual string Serialize(System.Text.Encoding encoding) {
            System.IO.StreamReader sr = null;
            System.IO.MemoryStream ms = null;
            try {
                ms = new System.IO.MemoryStream();
                System.Xml.XmlWriterSettings xsettings = new System.Xml.XmlWriterSettings();
                xsettings.Encoding = encoding;
                System.Xml.XmlWriter w = System.Xml.XmlWriter.Create(ms, xsettings);
                Serializer.Serialize(w, this);
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                sr = new System.IO.StreamReader(ms);
                return sr.ReadToEnd();
            }
            finally {
                if ((sr != null)) {
                    sr.Dispose();
                }
                if ((ms != null)) {
                    ms.Dispose();
                }
            }
        }
        
        public virtual string Serialize() {
            return Serialize(System.Text.Encoding.UTF8);
        }
        
        public static Encargo Deserialize(string inXml) {
            System.IO.StringReader sr = null;
            try {
                sr = new System.IO.StringReader(inXml);
                return ((Encargo)(Serializer.Deserialize(System.Xml.XmlReader.Create(sr))));
            }
            finally {
                if ((sr != null)) {
                    sr.Dispose();
                }
            }
        }
        
        private static System.Xml.Serialization.XmlSerializer serializer;
        
        private static System.Xml.Serialization.XmlSerializer Serializer {
            get {
                if ((serializer == null)) {
                    serializer = new System.Xml.Serialization.XmlSerializer(typeof(Encargo));
                }
                return serializer;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ClienteDePaso {
        
        private StringValor nombreField;
        
        private StringValor emailField;
        
        private StringValor avisaEmailField;
        
        private StringValor telefonoField;
        
        private StringValor avisaTelefonoField;
        
        public ClienteDePaso() {
            this.nombreField = new StringValor();
            this.emailField = new StringValor();
            this.avisaEmailField = new StringValor();
            this.telefonoField = new StringValor();
            this.avisaTelefonoField = new StringValor();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public StringValor Nombre {
            get {
                return this.nombreField;
            }
            set {
                this.nombreField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public StringValor Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public StringValor AvisaEmail {
            get {
                return this.avisaEmailField;
            }
            set {
                this.avisaEmailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public StringValor Telefono {
            get {
                return this.telefonoField;
            }
            set {
                this.telefonoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public StringValor AvisaTelefono {
            get {
                return this.avisaTelefonoField;
            }
            set {
                this.avisaTelefonoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class Pedido {
        
        private StringValor idProveedorField;
        
        private StringValor idProtocoloField;
        
        public Pedido() {
            this.idProveedorField = new StringValor();
            this.idProtocoloField = new StringValor();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public StringValor IdProveedor {
            get {
                return this.idProveedorField;
            }
            set {
                this.idProveedorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public StringValor IdProtocolo {
            get {
                return this.idProtocoloField;
            }
            set {
                this.idProtocoloField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class StringValor {
        
        private string valorField;
        
        public StringValor() {
        }
        
        public StringValor(string valor) {
            this.valor = valor;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string valor {
            get {
                return this.valorField;
            }
            set {
                this.valorField = value;
            }
        }
    }
}
