using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel;
namespace qualeRex.Beans.Edis.Mensaj {
    using qualeRex.Beans.Ncd.API_NCD_ComunV3;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    public class tipoParametrosRequeridos {
        
        private object itemField;
        
        [System.Xml.Serialization.XmlElementAttribute("parametrosAWD", typeof(tipoParametrosRequeridosAWD), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("parametrosAGF", typeof(tipoParametrosRequeridosAGF), Order=0)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }

        #region Clone method
        /// <summary>
        /// Clone method
        /// </summary>
        public virtual tipoParametrosRequeridos Clone() {
            return ((tipoParametrosRequeridos)(this.MemberwiseClone()));
        }

        #endregion
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    public class tipoParametrosRequeridosAGF {
        
        private tipoIdioma idiomaField;
        
        private tipoFarmacia farmaciaField;
        
        private tipoSoftwareAGF softwareField;
        
        private tipoProfesionalFarmacia profesionalField;
        
        private tipoPacienteBase pacienteField;
        
        private tipoInformacionEncriptacion datosEncriptacionField;
        
        private tipoProfesionalFarmacia profesionalAutorizadorField;
        
        public tipoParametrosRequeridosAGF() {
            this.profesionalAutorizadorField = new tipoProfesionalFarmacia();
            this.datosEncriptacionField = new tipoInformacionEncriptacion();
            this.pacienteField = new tipoPacienteBase();
            this.profesionalField = new tipoProfesionalFarmacia();
            this.softwareField = new tipoSoftwareAGF();
            this.farmaciaField = new tipoFarmacia();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public tipoIdioma idioma {
            get {
                return this.idiomaField;
            }
            set {
                this.idiomaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public tipoFarmacia farmacia {
            get {
                return this.farmaciaField;
            }
            set {
                this.farmaciaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public tipoSoftwareAGF software {
            get {
                return this.softwareField;
            }
            set {
                this.softwareField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public tipoProfesionalFarmacia profesional {
            get {
                return this.profesionalField;
            }
            set {
                this.profesionalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public tipoPacienteBase paciente {
            get {
                return this.pacienteField;
            }
            set {
                this.pacienteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public tipoInformacionEncriptacion datosEncriptacion {
            get {
                return this.datosEncriptacionField;
            }
            set {
                this.datosEncriptacionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public tipoProfesionalFarmacia profesionalAutorizador {
            get {
                return this.profesionalAutorizadorField;
            }
            set {
                this.profesionalAutorizadorField = value;
            }
        }
        #region Clone method
        /// <summary>
        /// Clone method
        /// </summary>
        public virtual tipoParametrosRequeridosAGF Clone() {
            return ((tipoParametrosRequeridosAGF)(this.MemberwiseClone()));
        }
        #endregion
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(tipoFarmacia))]
    [System.ComponentModel.DesignerCategory("code")]
    public class tipoFarmaciaBase {
        
        private string idField;
        
        private string descripcionField;
        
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
        #region Clone method
        /// <summary>
        /// Clone method
        /// </summary>
        public virtual tipoFarmaciaBase Clone() {
            return ((tipoFarmaciaBase)(this.MemberwiseClone()));
        }
        #endregion
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.ComponentModel.DesignerCategory("code")]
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
        
        #region Clone method
        /// <summary>
        /// Clone method
        /// </summary>
        public virtual tipoFarmacia Clone() {
            return ((tipoFarmacia)(this.MemberwiseClone()));
        }
        #endregion
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    public class tipoParametrosRequeridosAWD {
        
        private tipoIdioma idiomaField;
        
        private tipoFarmacia farmaciaField;
        
        private tipoProfesionalFarmacia profesionalField;
        
        private tipoPacienteBase pacienteField;
        
        private tipoProfesionalFarmacia profesionalAutorizadorField;
        
        public tipoParametrosRequeridosAWD() {
            this.profesionalAutorizadorField = new tipoProfesionalFarmacia();
            this.pacienteField = new tipoPacienteBase();
            this.profesionalField = new tipoProfesionalFarmacia();
            this.farmaciaField = new tipoFarmacia();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public tipoIdioma idioma {
            get {
                return this.idiomaField;
            }
            set {
                this.idiomaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public tipoFarmacia farmacia {
            get {
                return this.farmaciaField;
            }
            set {
                this.farmaciaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public tipoProfesionalFarmacia profesional {
            get {
                return this.profesionalField;
            }
            set {
                this.profesionalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public tipoPacienteBase paciente {
            get {
                return this.pacienteField;
            }
            set {
                this.pacienteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public tipoProfesionalFarmacia profesionalAutorizador {
            get {
                return this.profesionalAutorizadorField;
            }
            set {
                this.profesionalAutorizadorField = value;
            }
        }
        #region Clone method
        
        /// <summary>
        /// Clone method
        /// </summary>
        public virtual tipoParametrosRequeridosAWD Clone() {
            return ((tipoParametrosRequeridosAWD)(this.MemberwiseClone()));
        }
        #endregion
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.ComponentModel.DesignerCategory("code")]
    public class tipoProfesionalFarmacia {
        
        private tipoDatoEncriptado idProfesionalField;
        
        private tipoDatoEncriptado nombreField;
        
        private tipoDatoEncriptado apellido1Field;
        
        private tipoDatoEncriptado apellido2Field;
        
        private tipoRole roleField;
        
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
        #region Clone method
        /// <summary>
        /// Clone method
        /// </summary>
        public virtual tipoProfesionalFarmacia Clone() {
            return ((tipoProfesionalFarmacia)(this.MemberwiseClone()));
        }
        #endregion
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.ComponentModel.DesignerCategory("code")]
    public class tipoDatoEncriptado {
        
        private tipoAlgoritmoEncriptacion algoritmoField;
        
        private bool algoritmoFieldSpecified;
        
        private string datoField;
        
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
        
        #region Clone method
        /// <summary>
        /// Clone method
        /// </summary>
        public virtual tipoDatoEncriptado Clone() {
            return ((tipoDatoEncriptado)(this.MemberwiseClone()));
        }
        #endregion
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.ComponentModel.DesignerCategory("code")]
    public class tipoPacienteBase {
        
        private tipoDatoEncriptado tisField;
        
        private tipoModoIdentificacion modoIdentificacionField;
        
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
        #region Clone method
        /// <summary>
        /// Clone method
        /// </summary>
        public virtual tipoPacienteBase Clone() {
            return ((tipoPacienteBase)(this.MemberwiseClone()));
        }
        #endregion
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.ComponentModel.DesignerCategory("code")]
    public class tipoInformacionEncriptacion {
        
        private byte[] clavePublicaCertificadoField;
        
        private tipoDatoEncriptado claveEncriptacionField;
        
        public tipoInformacionEncriptacion() {
            this.claveEncriptacionField = new tipoDatoEncriptado();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=0)]
        public byte[] clavePublicaCertificado {
            get {
                return this.clavePublicaCertificadoField;
            }
            set {
                this.clavePublicaCertificadoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public tipoDatoEncriptado claveEncriptacion {
            get {
                return this.claveEncriptacionField;
            }
            set {
                this.claveEncriptacionField = value;
            }
        }
        #region Clone method
        /// <summary>
        /// Clone method
        /// </summary>
        public virtual tipoInformacionEncriptacion Clone() {
            return ((tipoInformacionEncriptacion)(this.MemberwiseClone()));
        }
        #endregion
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.ComponentModel.DesignerCategory("code")]
    public class tipoSoftwareAGF {
        
        private string nombreField;
        
        private string versionField;
        
        private string selloHomologacionField;
        
        private string versionNodoColegialField;
        
        private string versionAPINodoColegialField;
        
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
        #region Clone method
        /// <summary>
        /// Clone method
        /// </summary>
        public virtual tipoSoftwareAGF Clone() {
            return ((tipoSoftwareAGF)(this.MemberwiseClone()));
        }
        #endregion
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.ComponentModel.DesignerCategory("code")]
    public class tipoCabeceraMensaje {
        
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
        #region Clone method
        /// <summary>
        /// Clone method
        /// </summary>
        public virtual tipoCabeceraMensaje Clone() {
            return ((tipoCabeceraMensaje)(this.MemberwiseClone()));
        }
        #endregion
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.ComponentModel.DesignerCategory("code")]
    public class tipoOIDEncriptado {
        
        private string identificadorField;
        
        private tipoDatoEncriptado valorField;
        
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
        #region Clone method
        /// <summary>
        /// Clone method
        /// </summary>
        public virtual tipoOIDEncriptado Clone() {
            return ((tipoOIDEncriptado)(this.MemberwiseClone()));
        }
        #endregion
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.ComponentModel.DesignerCategory("code")]
    public class tipoOID {
        
        private string identificadorField;
        
        private string valorField;
        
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
        #region Clone method
        /// <summary>
        /// Clone method
        /// </summary>
        public virtual tipoOID Clone() {
            return ((tipoOID)(this.MemberwiseClone()));
        }
        #endregion
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.ComponentModel.DesignerCategory("code")]
    public class tipoSesion {
        
        private System.DateTime fechaSesionField;
        
        private string valorField;
        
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
        #region Clone method
        /// <summary>
        /// Clone method
        /// </summary>
        public virtual tipoSesion Clone() {
            return ((tipoSesion)(this.MemberwiseClone()));
        }
        #endregion
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.ComponentModel.DesignerCategory("code")]
    public class tipoAviso {
        
        private tipoCategoriaAviso categoriaField;
        
        private string codigoField;
        
        private string descripcionCortaField;
        
        private string descripcionLargaField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public tipoCategoriaAviso categoria {
            get {
                return this.categoriaField;
            }
            set {
                this.categoriaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string codigo {
            get {
                return this.codigoField;
            }
            set {
                this.codigoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string descripcionCorta {
            get {
                return this.descripcionCortaField;
            }
            set {
                this.descripcionCortaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string descripcionLarga {
            get {
                return this.descripcionLargaField;
            }
            set {
                this.descripcionLargaField = value;
            }
        }
        #region Clone method
        /// <summary>
        /// Clone method
        /// </summary>
        public virtual tipoAviso Clone() {
            return ((tipoAviso)(this.MemberwiseClone()));
        }
        #endregion
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
    [System.ComponentModel.DesignerCategory("code")]
    public class tipoParametrosRequeridosOperacionesGestion {
        
        private object itemField;
        
        [System.Xml.Serialization.XmlElementAttribute("parametrosAWD", typeof(tipoParametrosRequeridosAWDOperacionesGestion), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("parametrosAGF", typeof(tipoParametrosRequeridosAGFOperacionesGestion), Order=0)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        #region Clone method
        /// <summary>
        /// Clone method
        /// </summary>
        public virtual tipoParametrosRequeridosOperacionesGestion Clone() {
            return ((tipoParametrosRequeridosOperacionesGestion)(this.MemberwiseClone()));
        }
        #endregion
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
    [System.ComponentModel.DesignerCategory("code")]
    public class tipoParametrosRequeridosAGFOperacionesGestion {
        
        private tipoIdioma idiomaField;
        
        private tipoFarmacia farmaciaField;
        
        private tipoSoftwareAGF softwareField;
        
        private tipoProfesionalFarmacia profesionalField;
        
        private tipoInformacionEncriptacion datosEncriptacionField;
        
        private tipoProfesionalFarmacia profesionalAutorizadorField;
        
        public tipoParametrosRequeridosAGFOperacionesGestion() {
            this.profesionalAutorizadorField = new tipoProfesionalFarmacia();
            this.datosEncriptacionField = new tipoInformacionEncriptacion();
            this.profesionalField = new tipoProfesionalFarmacia();
            this.softwareField = new tipoSoftwareAGF();
            this.farmaciaField = new tipoFarmacia();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public tipoIdioma idioma {
            get {
                return this.idiomaField;
            }
            set {
                this.idiomaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public tipoFarmacia farmacia {
            get {
                return this.farmaciaField;
            }
            set {
                this.farmaciaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public tipoSoftwareAGF software {
            get {
                return this.softwareField;
            }
            set {
                this.softwareField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public tipoProfesionalFarmacia profesional {
            get {
                return this.profesionalField;
            }
            set {
                this.profesionalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public tipoInformacionEncriptacion datosEncriptacion {
            get {
                return this.datosEncriptacionField;
            }
            set {
                this.datosEncriptacionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public tipoProfesionalFarmacia profesionalAutorizador {
            get {
                return this.profesionalAutorizadorField;
            }
            set {
                this.profesionalAutorizadorField = value;
            }
        }
        #region Clone method
        /// <summary>
        /// Clone method
        /// </summary>
        public virtual tipoParametrosRequeridosAGFOperacionesGestion Clone() {
            return ((tipoParametrosRequeridosAGFOperacionesGestion)(this.MemberwiseClone()));
        }
        #endregion
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
    [System.ComponentModel.DesignerCategory("code")]
    public class tipoParametrosRequeridosAWDOperacionesGestion {
        
        private tipoIdioma idiomaField;
        
        private tipoProfesionalFarmacia profesionalField;
        
        private tipoFarmacia farmaciaField;
        
        private tipoProfesionalFarmacia profesionalAutorizadorField;
        
        public tipoParametrosRequeridosAWDOperacionesGestion() {
            this.profesionalAutorizadorField = new tipoProfesionalFarmacia();
            this.farmaciaField = new tipoFarmacia();
            this.profesionalField = new tipoProfesionalFarmacia();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public tipoIdioma idioma {
            get {
                return this.idiomaField;
            }
            set {
                this.idiomaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public tipoProfesionalFarmacia profesional {
            get {
                return this.profesionalField;
            }
            set {
                this.profesionalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public tipoFarmacia farmacia {
            get {
                return this.farmaciaField;
            }
            set {
                this.farmaciaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public tipoProfesionalFarmacia profesionalAutorizador {
            get {
                return this.profesionalAutorizadorField;
            }
            set {
                this.profesionalAutorizadorField = value;
            }
        }
        #region Clone method
        /// <summary>
        /// Clone method
        /// </summary>
        public virtual tipoParametrosRequeridosAWDOperacionesGestion Clone() {
            return ((tipoParametrosRequeridosAWDOperacionesGestion)(this.MemberwiseClone()));
        }
        #endregion
    }
}
