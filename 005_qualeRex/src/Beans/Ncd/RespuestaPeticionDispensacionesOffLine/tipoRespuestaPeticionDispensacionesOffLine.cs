using System.Xml.Serialization;
using System.Collections.Generic;
using System;
using System.ComponentModel;
using System.CodeDom.Compiler;

namespace qualeRex.Beans.Ncd.RespuestaPeticionDispensacionesOffLine
{
    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("Xsd2Code", "3.4.0.38968")]
    [XmlType(Namespace="http://NCD/eRezeta/request/RespuestaPeticionDispensacionesOffLine/v1_0")]
    [XmlRoot("RespuestaPeticionDispensacionesOffLine", Namespace="http://NCD/eRezeta/request/RespuestaPeticionDispensacionesOffLine/v1_0", IsNullable=false)]
    public class tipoRespuestaPeticionDispensacionesOffLine : object {
        
        private tipoRespuestaOperacionNCD respuestaOperacionField;
        
        private List<tipoEticket> listaEticketsField;
        
        public tipoRespuestaPeticionDispensacionesOffLine() {
            this.listaEticketsField = new List<tipoEticket>();
            this.respuestaOperacionField = new tipoRespuestaOperacionNCD();
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public tipoRespuestaOperacionNCD RespuestaOperacion {
            get {
                return this.respuestaOperacionField;
            }
            set {
                this.respuestaOperacionField = value;
            }
        }
        
        [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        [XmlArrayItemAttribute("Eticket", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public List<tipoEticket> ListaEtickets {
            get {
                return this.listaEticketsField;
            }
            set {
                this.listaEticketsField = value;
            }
        }
        
        public virtual tipoRespuestaPeticionDispensacionesOffLine Clone() {
            return ((tipoRespuestaPeticionDispensacionesOffLine)(this.MemberwiseClone()));
        }
    }
    
    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("Xsd2Code", "3.4.0.38968")]
    [XmlType(Namespace="http://NCD/eRezeta/request/RespuestaPeticionDispensacionesOffLine/v1_0")]
    [XmlRoot(Namespace="http://NCD/eRezeta/request/RespuestaPeticionDispensacionesOffLine/v1_0", IsNullable=true)]
    public class tipoRespuestaOperacionNCD : object {
        
        private System.DateTime fechaHoraField;
        
        private tipoRespuestaOperacionNCDCodigoRespuesta codigoRespuestaField;
        
        private string descripcionCortaField;
        
        private string descripcionField;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public System.DateTime FechaHora {
            get {
                return this.fechaHoraField;
            }
            set {
                this.fechaHoraField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public tipoRespuestaOperacionNCDCodigoRespuesta CodigoRespuesta {
            get {
                return this.codigoRespuestaField;
            }
            set {
                this.codigoRespuestaField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string DescripcionCorta {
            get {
                return this.descripcionCortaField;
            }
            set {
                this.descripcionCortaField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string Descripcion {
            get {
                return this.descripcionField;
            }
            set {
                this.descripcionField = value;
            }
        }
        
        public virtual tipoRespuestaOperacionNCD Clone() {
            return ((tipoRespuestaOperacionNCD)(this.MemberwiseClone()));
        }
    }
    
    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("Xsd2Code", "3.4.0.38968")]
    [XmlType(Namespace="http://NCD/eRezeta/request/RespuestaPeticionDispensacionesOffLine/v1_0")]
    [XmlRoot(Namespace="http://NCD/eRezeta/request/RespuestaPeticionDispensacionesOffLine/v1_0", IsNullable=true)]
    public class tipoEticket : object {
        
        private bool dispensacionForzadaField;
        
        private string codigoDispensacionField;
        
        private string codigoProfesionalField;
        
        private string codigoRecetaField;
        
        private string profesionalFirmadorField;
        
        private string profesionalAnuladorField;
        
        private string codigoFarmaciaField;
        
        private System.DateTime fechaDispensacionField;
        
        private tipoEticketTipoReceta tipoRecetaField;
        
        private bool campanaSanitariaField;
        
        private string codigoNacionalProductoDispensadoField;
        
        private string descripcionProductoDispensadoField;
        
        private string numeroEnvasesDispensadosField;
        
        private decimal pVPRealField;
        
        private string pVPAportacionPacienteField;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public bool DispensacionForzada {
            get {
                return this.dispensacionForzadaField;
            }
            set {
                this.dispensacionForzadaField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string CodigoDispensacion {
            get {
                return this.codigoDispensacionField;
            }
            set {
                this.codigoDispensacionField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string CodigoProfesional {
            get {
                return this.codigoProfesionalField;
            }
            set {
                this.codigoProfesionalField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string CodigoReceta {
            get {
                return this.codigoRecetaField;
            }
            set {
                this.codigoRecetaField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string ProfesionalFirmador {
            get {
                return this.profesionalFirmadorField;
            }
            set {
                this.profesionalFirmadorField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public string ProfesionalAnulador {
            get {
                return this.profesionalAnuladorField;
            }
            set {
                this.profesionalAnuladorField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public string CodigoFarmacia {
            get {
                return this.codigoFarmaciaField;
            }
            set {
                this.codigoFarmaciaField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public System.DateTime FechaDispensacion {
            get {
                return this.fechaDispensacionField;
            }
            set {
                this.fechaDispensacionField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public tipoEticketTipoReceta TipoReceta {
            get {
                return this.tipoRecetaField;
            }
            set {
                this.tipoRecetaField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=9)]
        public bool CampanaSanitaria {
            get {
                return this.campanaSanitariaField;
            }
            set {
                this.campanaSanitariaField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=10)]
        public string CodigoNacionalProductoDispensado {
            get {
                return this.codigoNacionalProductoDispensadoField;
            }
            set {
                this.codigoNacionalProductoDispensadoField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=11)]
        public string DescripcionProductoDispensado {
            get {
                return this.descripcionProductoDispensadoField;
            }
            set {
                this.descripcionProductoDispensadoField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer", Order=12)]
        public string NumeroEnvasesDispensados {
            get {
                return this.numeroEnvasesDispensadosField;
            }
            set {
                this.numeroEnvasesDispensadosField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=13)]
        public decimal PVPReal {
            get {
                return this.pVPRealField;
            }
            set {
                this.pVPRealField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=14)]
        public string PVPAportacionPaciente {
            get {
                return this.pVPAportacionPacienteField;
            }
            set {
                this.pVPAportacionPacienteField = value;
            }
        }
        
        public virtual tipoEticket Clone() {
            return ((tipoEticket)(this.MemberwiseClone()));
        }
    }
    
    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("Xsd2Code", "3.4.0.38968")]
    [XmlType(Namespace="http://NCD/eRezeta/request/RespuestaPeticionDispensacionesOffLine/v1_0")]
    [XmlRoot(Namespace="http://NCD/eRezeta/request/RespuestaPeticionDispensacionesOffLine/v1_0", IsNullable=true)]
    public class tipoListaEtickets : object {
        
        private List<tipoEticket> eticketField;
        
        public tipoListaEtickets() {
            this.eticketField = new List<tipoEticket>();
        }
        
        [XmlElementAttribute("Eticket", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public List<tipoEticket> Eticket {
            get {
                return this.eticketField;
            }
            set {
                this.eticketField = value;
            }
        }
        
        public virtual tipoListaEtickets Clone() {
            return ((tipoListaEtickets)(this.MemberwiseClone()));
        }
    }
    
    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("Xsd2Code", "3.4.0.38968")]
    [XmlType(Namespace="http://NCD/eRezeta/request/RespuestaPeticionDispensacionesOffLine/v1_0")]
    [XmlRoot(Namespace="http://NCD/eRezeta/request/RespuestaPeticionDispensacionesOffLine/v1_0", IsNullable=true)]
    public class tipoExpedicionReceta : object {
        
        private bool es_eRezetaField;
        
        private bool esImpresaField;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public bool Es_eRezeta {
            get {
                return this.es_eRezetaField;
            }
            set {
                this.es_eRezetaField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public bool EsImpresa {
            get {
                return this.esImpresaField;
            }
            set {
                this.esImpresaField = value;
            }
        }
        
        public virtual tipoExpedicionReceta Clone() {
            return ((tipoExpedicionReceta)(this.MemberwiseClone()));
        }
    }
}
