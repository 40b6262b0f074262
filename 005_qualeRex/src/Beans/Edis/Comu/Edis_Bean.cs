namespace qualeRex.Beans.Edis.Comu {
    using qualeRex.Beans.Ncd.API_NCD_ComunV3;
    #region EDIS Comu
    #region tipoFarmaciaBase
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(tipoFarmacia))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
    public class tipoFarmaciaBase {
        #region Nested Class Fields
        private string idField;
        private string descripcionField;
        #endregion Nested Class Fields

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string descripcion {
            get {
                return this.descripcionField;
            }
            set {
                this.descripcionField = value;
            }
        }

        public virtual tipoFarmaciaBase Clone() {
            return ((tipoFarmaciaBase)(this.MemberwiseClone()));
        }
    }
    #endregion

    #region tipoFarmacia - Derived Class

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
    public class tipoFarmacia : tipoFarmaciaBase {
        private string idPuestoField;
        private string ipPuestoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string idPuesto {
            get {
                return this.idPuestoField;
            }
            set {
                this.idPuestoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ipPuesto {
            get {
                return this.ipPuestoField;
            }
            set {
                this.ipPuestoField = value;
            }
        }

        public new virtual tipoFarmacia Clone() {
            return ((tipoFarmacia)(this.MemberwiseClone()));
        }
    }
    #endregion
    
    #region tipoProfesionalFarmacia
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
    public class tipoProfesionalFarmacia {
        #region Nested Class Fields

        private tipoDatoEncriptado idProfesionalField;       
        private tipoDatoEncriptado nombreField;       
        private tipoDatoEncriptado apellido1Field;
        private tipoDatoEncriptado apellido2Field;
        

        private tipoRole roleField;
        #endregion Nested Class Fields


        public tipoProfesionalFarmacia() {
            this.apellido2Field = new tipoDatoEncriptado();
            this.apellido1Field = new tipoDatoEncriptado();
            this.nombreField = new tipoDatoEncriptado();
            this.idProfesionalField = new tipoDatoEncriptado();
        }       

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public tipoDatoEncriptado idProfesional {
            get {
                return this.idProfesionalField;
            }
            set {
                this.idProfesionalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public tipoDatoEncriptado nombre {
            get {
                return this.nombreField;
            }
            set {
                this.nombreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public tipoDatoEncriptado apellido1 {
            get {
                return this.apellido1Field;
            }
            set {
                this.apellido1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public tipoDatoEncriptado apellido2 {
            get {
                return this.apellido2Field;
            }
            set {
                this.apellido2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public tipoRole role {
            get {
                return this.roleField;
            }
            set {
                this.roleField = value;
            }
        }

        public virtual tipoProfesionalFarmacia Clone() {
            return ((tipoProfesionalFarmacia)(this.MemberwiseClone()));
        }
    }
    #endregion

    #region  tipoDatoEncriptado
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
    public class tipoDatoEncriptado {
        #region Nested Class Fields

        private tipoAlgoritmoEncriptacion algoritmoField;

        private bool algoritmoFieldSpecified;

        private string datoField;
        #endregion Nested Class Fields

        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public tipoAlgoritmoEncriptacion algoritmo {
            get {
                return this.algoritmoField;
            }
            set {
                this.algoritmoField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool algoritmoSpecified {
            get {
                return this.algoritmoFieldSpecified;
            }
            set {
                this.algoritmoFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string dato {
            get {
                return this.datoField;
            }
            set {
                this.datoField = value;
            }
        }

        public virtual tipoDatoEncriptado Clone() {
            return ((tipoDatoEncriptado)(this.MemberwiseClone()));
        }
    }
    #endregion
    
    #region tipoSoftwareAGF
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
    public class tipoSoftwareAGF {
        #region Nested Class Fields

        private string nombreField;

        private string versionField;

        private string selloHomologacionField;

        private string versionNodoColegialField;

        private string versionAPINodoColegialField;

        #endregion Nested Class Fields


        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string nombre {
            get {
                return this.nombreField;
            }
            set {
                this.nombreField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string selloHomologacion {
            get {
                return this.selloHomologacionField;
            }
            set {
                this.selloHomologacionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string versionNodoColegial {
            get {
                return this.versionNodoColegialField;
            }
            set {
                this.versionNodoColegialField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string versionAPINodoColegial {
            get {
                return this.versionAPINodoColegialField;
            }
            set {
                this.versionAPINodoColegialField = value;
            }
        }
        public virtual tipoSoftwareAGF Clone() {
            return ((tipoSoftwareAGF)(this.MemberwiseClone()));
        }
    }
    #endregion

    #region tipoPacienteBase
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
    public class tipoPacienteBase {
        #region Nested Class Fields
        private tipoDatoEncriptado tisField;

        private tipoModoIdentificacion modoIdentificacionField;
        #endregion Nested Class Fields
        
        public tipoPacienteBase() {
            this.tisField = new tipoDatoEncriptado();
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public tipoDatoEncriptado tis {
            get {
                return this.tisField;
            }
            set {
                this.tisField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public tipoModoIdentificacion modoIdentificacion {
            get {
                return this.modoIdentificacionField;
            }
            set {
                this.modoIdentificacionField = value;
            }
        }

        public virtual tipoPacienteBase Clone() {
            return ((tipoPacienteBase)(this.MemberwiseClone()));
        }
    }
    #endregion
    
    #region tipoCabeceraMensaje
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
    public class tipoCabeceraMensaje {
        #region Nested Class Fields

        private tipoOIDEncriptado oidUsuarioField;
        private tipoOID oidTransaccionField;
        private tipoSesion sesionField;
        private System.DateTime fechaCreacionMensajeField;
        private tipoOID oidMensajeReceiverField;
        private tipoOID oidMensajeSenderField;
        private string ipReceiverField;
        private string ipSenderField;
        private tipoOID oidEntidadReceiverField;
        private tipoOID oidEntidadSenderField;

        #endregion Nested Class Fields

        public tipoCabeceraMensaje() {
            this.oidEntidadSenderField = new tipoOID();
            this.oidEntidadReceiverField = new tipoOID();
            this.oidMensajeSenderField = new tipoOID();
            this.oidMensajeReceiverField = new tipoOID();
            this.sesionField = new tipoSesion();
            this.oidTransaccionField = new tipoOID();
            this.oidUsuarioField = new tipoOIDEncriptado();
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public tipoOIDEncriptado oidUsuario {
            get {
                return this.oidUsuarioField;
            }
            set {
                this.oidUsuarioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public tipoOID oidTransaccion {
            get {
                return this.oidTransaccionField;
            }
            set {
                this.oidTransaccionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public tipoSesion sesion {
            get {
                return this.sesionField;
            }
            set {
                this.sesionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime fechaCreacionMensaje {
            get {
                return this.fechaCreacionMensajeField;
            }
            set {
                this.fechaCreacionMensajeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public tipoOID oidMensajeReceiver {
            get {
                return this.oidMensajeReceiverField;
            }
            set {
                this.oidMensajeReceiverField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public tipoOID oidMensajeSender {
            get {
                return this.oidMensajeSenderField;
            }
            set {
                this.oidMensajeSenderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string ipReceiver {
            get {
                return this.ipReceiverField;
            }
            set {
                this.ipReceiverField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string ipSender {
            get {
                return this.ipSenderField;
            }
            set {
                this.ipSenderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public tipoOID oidEntidadReceiver {
            get {
                return this.oidEntidadReceiverField;
            }
            set {
                this.oidEntidadReceiverField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public tipoOID oidEntidadSender {
            get {
                return this.oidEntidadSenderField;
            }
            set {
                this.oidEntidadSenderField = value;
            }
        }

        public virtual tipoCabeceraMensaje Clone() {
            return ((tipoCabeceraMensaje)(this.MemberwiseClone()));
        }
    }
    #endregion
    
    #region tipoOIDEncriptado
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
    public class tipoOIDEncriptado {
        #region Nested Class Fields

        private string identificadorField;

        private tipoDatoEncriptado valorField;
        #endregion Nested Class Fields
        

        public tipoOIDEncriptado() {
            this.valorField = new tipoDatoEncriptado();
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string identificador {
            get {
                return this.identificadorField;
            }
            set {
                this.identificadorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public tipoDatoEncriptado valor {
            get {
                return this.valorField;
            }
            set {
                this.valorField = value;
            }
        }

        public virtual tipoOIDEncriptado Clone() {
            return ((tipoOIDEncriptado)(this.MemberwiseClone()));
        }
    }
    #endregion
    
    #region tipoOID
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
    public class tipoOID {
        #region Nested Class Fields

        private string identificadorField;

        private string valorField;
        #endregion Nested Class Fields

        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string identificador {
            get {
                return this.identificadorField;
            }
            set {
                this.identificadorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string valor {
            get {
                return this.valorField;
            }
            set {
                this.valorField = value;
            }
        }

        public virtual tipoOID Clone() {
            return ((tipoOID)(this.MemberwiseClone()));
        }
    }
    #endregion
    
    #region tipoSesion
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
    public class tipoSesion {
        #region Nested Class Fields

        private System.DateTime fechaSesionField;

        private string valorField;

        #endregion Nested Class Fields
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.DateTime fechaSesion {
            get {
                return this.fechaSesionField;
            }
            set {
                this.fechaSesionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string valor {
            get {
                return this.valorField;
            }
            set {
                this.valorField = value;
            }
        }

        public virtual tipoSesion Clone() {
            return ((tipoSesion)(this.MemberwiseClone()));
        }
    }
    #endregion
    
    #region tipoOperacionConfirmacionBase
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(tipoDispensacionFirmadaBloque))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(tipoAnulacionFirmada))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(tipoDispensacionFirmada))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
    public class tipoOperacionConfirmacionBase {
        #region Nested Class Fields
        private string idOperacionField;
        #endregion Nested Class Fields


        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string idOperacion {
            get {
                return this.idOperacionField;
            }
            set {
                this.idOperacionField = value;
            }
        }

        public virtual tipoOperacionConfirmacionBase Clone() {
            return ((tipoOperacionConfirmacionBase)(this.MemberwiseClone()));
        }
    }
    #endregion
    
    #region tipoAnulacionFirmada
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
    public class tipoAnulacionFirmada : tipoOperacionConfirmacionBase {
        #region Nested Class Fields

        private tipoDatoEncriptado documentoAnulacionField;

        private tipoDatoEncriptado firmaField;
        #endregion Nested Class Fields


        public tipoAnulacionFirmada() {
            this.firmaField = new tipoDatoEncriptado();
            this.documentoAnulacionField = new tipoDatoEncriptado();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public tipoDatoEncriptado documentoAnulacion {
            get {
                return this.documentoAnulacionField;
            }
            set {
                this.documentoAnulacionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public tipoDatoEncriptado firma {
            get {
                return this.firmaField;
            }
            set {
                this.firmaField = value;
            }
        }

        public new virtual tipoAnulacionFirmada Clone() {
            return ((tipoAnulacionFirmada)(this.MemberwiseClone()));
        }
    }
    #endregion
    
    #region tipoDispensacionFirmadaBloque
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
    public class tipoDispensacionFirmadaBloque : tipoOperacionConfirmacionBase {
        #region Nested Class Fields
        private string idField;

        private tipoDatoEncriptado firmaField;

        private tipoProfesionalFarmacia profesionalFirmadorField;

        public tipoDispensacionFirmadaBloque() {
            this.profesionalFirmadorField = new tipoProfesionalFarmacia();
            this.firmaField = new tipoDatoEncriptado();
        }
        #endregion Nested Class Fields

        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger", Order=0)]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public tipoDatoEncriptado firma {
            get {
                return this.firmaField;
            }
            set {
                this.firmaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public tipoProfesionalFarmacia profesionalFirmador {
            get {
                return this.profesionalFirmadorField;
            }
            set {
                this.profesionalFirmadorField = value;
            }
        }

        public new virtual tipoDispensacionFirmadaBloque Clone() {
            return ((tipoDispensacionFirmadaBloque)(this.MemberwiseClone()));
        }
    }
    #endregion
    
    #region tipoDispensacionFirmada
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
    public class tipoDispensacionFirmada : tipoOperacionConfirmacionBase {
        #region Nested Class Fields
        private string idCreditoField;
        private tipoDatoEncriptado documentoDispensacionField;
        private tipoDatoEncriptado firmaField;

        public tipoDispensacionFirmada() {
            this.firmaField = new tipoDatoEncriptado();
            this.documentoDispensacionField = new tipoDatoEncriptado();
        }
        #endregion Nested Class Fields

        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger", Order=0)]
        public string idCredito {
            get {
                return this.idCreditoField;
            }
            set {
                this.idCreditoField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public tipoDatoEncriptado firma {
            get {
                return this.firmaField;
            }
            set {
                this.firmaField = value;
            }
        }

        public new virtual tipoDispensacionFirmada Clone() {
            return ((tipoDispensacionFirmada)(this.MemberwiseClone()));
        }
    }
    #endregion
    
    #region tipoPaciente
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
    public class tipoPaciente {
        #region Nested Class Fields

        private tipoDatoEncriptado nombreField;

        private tipoDatoEncriptado apellido1Field;

        private tipoDatoEncriptado apellido2Field;

        private tipoSexo sexoField;

        private System.DateTime fechaNacimientoField;

        private tipoDocumentoIdentificacion documentoIdentificacionField;

        private tipoDatoEncriptado nassField;

        private tipoFarmaciaPaciente farmaciaPacienteField;
        #endregion Nested Class Fields

        public tipoPaciente() {
            this.farmaciaPacienteField = new tipoFarmaciaPaciente();
            this.nassField = new tipoDatoEncriptado();
            this.documentoIdentificacionField = new tipoDocumentoIdentificacion();
            this.apellido2Field = new tipoDatoEncriptado();
            this.apellido1Field = new tipoDatoEncriptado();
            this.nombreField = new tipoDatoEncriptado();
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public tipoDatoEncriptado nombre {
            get {
                return this.nombreField;
            }
            set {
                this.nombreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public tipoDatoEncriptado apellido1 {
            get {
                return this.apellido1Field;
            }
            set {
                this.apellido1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public tipoDatoEncriptado apellido2 {
            get {
                return this.apellido2Field;
            }
            set {
                this.apellido2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public tipoSexo sexo {
            get {
                return this.sexoField;
            }
            set {
                this.sexoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=4)]
        public System.DateTime fechaNacimiento {
            get {
                return this.fechaNacimientoField;
            }
            set {
                this.fechaNacimientoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public tipoDocumentoIdentificacion documentoIdentificacion {
            get {
                return this.documentoIdentificacionField;
            }
            set {
                this.documentoIdentificacionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public tipoDatoEncriptado nass {
            get {
                return this.nassField;
            }
            set {
                this.nassField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public tipoFarmaciaPaciente farmaciaPaciente {
            get {
                return this.farmaciaPacienteField;
            }
            set {
                this.farmaciaPacienteField = value;
            }
        }

        public virtual tipoPaciente Clone() {
            return ((tipoPaciente)(this.MemberwiseClone()));
        }
    }
    #endregion
    
    #region tipoDocumentoIdentificacion
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
    public class tipoDocumentoIdentificacion {
        #region Nested Class Fields

        private tipoClaseDocumentoIdentificacion tipoField;

        private tipoDatoEncriptado idField;
        #endregion Nested Class Fields

        public tipoDocumentoIdentificacion() {
            this.idField = new tipoDatoEncriptado();
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public tipoClaseDocumentoIdentificacion tipo {
            get {
                return this.tipoField;
            }
            set {
                this.tipoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public tipoDatoEncriptado id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        public virtual tipoDocumentoIdentificacion Clone() {
            return ((tipoDocumentoIdentificacion)(this.MemberwiseClone()));
        }
    }
    #endregion
    
    #region tipoFarmaciaPaciente
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
    public class tipoFarmaciaPaciente {
        #region Nested Class Fields

        private tipoClaseFarmacia tipoField;

        private bool gratuitaField;
        #endregion Nested Class Fields

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public tipoClaseFarmacia tipo {
            get {
                return this.tipoField;
            }
            set {
                this.tipoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool gratuita {
            get {
                return this.gratuitaField;
            }
            set {
                this.gratuitaField = value;
            }
        }

        public virtual tipoFarmaciaPaciente Clone() {
            return ((tipoFarmaciaPaciente)(this.MemberwiseClone()));
        }
    }
    #endregion

    #region tipoPrescripcion
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
    public class tipoPrescripcion {
        #region Nested Class Fields
        private string ordenField;

        private string idField;

        private tipoClasePrescripcion tipoField;

        private System.DateTime fechaRevisionField;

        private bool fechaRevisionFieldSpecified;

        private System.DateTime fechaFinalizacionField;

        private bool fechaFinalizacionFieldSpecified;

        private tipoProfesionalPrescriptor profesionalPrescriptorField;

        private string maxNumEnvasesDemandaField;

        private bool tieneJustificacionTerapeuticaField;

        private bool selloCampaniaSanitariaField;

        private tipoElementoPrescrito elementoPrescritoField;

        private System.DateTime fechaProximaRecogidaField;

        private tipoMarcas marcasField;

        private string advertenciasFarmaceuticoField;

        private System.Collections.Generic.List<tipoCredito> creditoField;

        private tipoEstadoVisado estadoVisadoField;

        private bool estadoVisadoFieldSpecified;

        private tipoDispensacionSimple ultimaDispensacionField;
        #endregion Nested Class Fields

        public tipoPrescripcion() {
            this.ultimaDispensacionField = new tipoDispensacionSimple();
            this.creditoField = new System.Collections.Generic.List<tipoCredito>();
            this.marcasField = new tipoMarcas();
            this.elementoPrescritoField = new tipoElementoPrescrito();
            this.profesionalPrescriptorField = new tipoProfesionalPrescriptor();
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=0)]
        public string orden {
            get {
                return this.ordenField;
            }
            set {
                this.ordenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public tipoClasePrescripcion tipo {
            get {
                return this.tipoField;
            }
            set {
                this.tipoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=3)]
        public System.DateTime fechaRevision {
            get {
                return this.fechaRevisionField;
            }
            set {
                this.fechaRevisionField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fechaRevisionSpecified {
            get {
                return this.fechaRevisionFieldSpecified;
            }
            set {
                this.fechaRevisionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=4)]
        public System.DateTime fechaFinalizacion {
            get {
                return this.fechaFinalizacionField;
            }
            set {
                this.fechaFinalizacionField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fechaFinalizacionSpecified {
            get {
                return this.fechaFinalizacionFieldSpecified;
            }
            set {
                this.fechaFinalizacionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public tipoProfesionalPrescriptor profesionalPrescriptor {
            get {
                return this.profesionalPrescriptorField;
            }
            set {
                this.profesionalPrescriptorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger", Order=6)]
        public string maxNumEnvasesDemanda {
            get {
                return this.maxNumEnvasesDemandaField;
            }
            set {
                this.maxNumEnvasesDemandaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool tieneJustificacionTerapeutica {
            get {
                return this.tieneJustificacionTerapeuticaField;
            }
            set {
                this.tieneJustificacionTerapeuticaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public bool selloCampaniaSanitaria {
            get {
                return this.selloCampaniaSanitariaField;
            }
            set {
                this.selloCampaniaSanitariaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public tipoElementoPrescrito elementoPrescrito {
            get {
                return this.elementoPrescritoField;
            }
            set {
                this.elementoPrescritoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=10)]
        public System.DateTime fechaProximaRecogida {
            get {
                return this.fechaProximaRecogidaField;
            }
            set {
                this.fechaProximaRecogidaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public tipoMarcas marcas {
            get {
                return this.marcasField;
            }
            set {
                this.marcasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string advertenciasFarmaceutico {
            get {
                return this.advertenciasFarmaceuticoField;
            }
            set {
                this.advertenciasFarmaceuticoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("credito", Order=13)]
        public System.Collections.Generic.List<tipoCredito> credito {
            get {
                return this.creditoField;
            }
            set {
                this.creditoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public tipoEstadoVisado estadoVisado {
            get {
                return this.estadoVisadoField;
            }
            set {
                this.estadoVisadoField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool estadoVisadoSpecified {
            get {
                return this.estadoVisadoFieldSpecified;
            }
            set {
                this.estadoVisadoFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public tipoDispensacionSimple ultimaDispensacion {
            get {
                return this.ultimaDispensacionField;
            }
            set {
                this.ultimaDispensacionField = value;
            }
        }

        public virtual tipoPrescripcion Clone() {
            return ((tipoPrescripcion)(this.MemberwiseClone()));
        }
    }
    #endregion
    #endregion
}
