using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel;

namespace qualeRex.Beans.Ncd.RespuestaCopagoPacienteInfo {
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaCopagoPacienteInfo/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/RespuestaCopagoPacienteInfo/v1_0", IsNullable=false)]
    public class RespuestaPacienteInfo {
        
        private RespuestaPacienteInfoResultado resultadoField;
        
        private RespuestaPacienteInfoDatos datosField;
        
        public RespuestaPacienteInfo() {
            this.datosField = new RespuestaPacienteInfoDatos();
            this.resultadoField = new RespuestaPacienteInfoResultado();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public RespuestaPacienteInfoResultado Resultado {
            get {
                return this.resultadoField;
            }
            set {
                this.resultadoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public RespuestaPacienteInfoDatos Datos {
            get {
                return this.datosField;
            }
            set {
                this.datosField = value;
            }
        }
        public virtual RespuestaPacienteInfo Clone() {
            RespuestaPacienteInfo newObject = ((RespuestaPacienteInfo)(this.MemberwiseClone()));

            return newObject;
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaCopagoPacienteInfo/v1_0")]
    public class RespuestaPacienteInfoResultado {
        
        private string codigoField;
        
        private string descripcionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Codigo {
            get {
                return this.codigoField;
            }
            set {
                this.codigoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Descripcion {
            get {
                return this.descripcionField;
            }
            set {
                this.descripcionField = value;
            }
        }
        public virtual RespuestaPacienteInfoResultado Clone() {
            RespuestaPacienteInfoResultado newObject = ((RespuestaPacienteInfoResultado)(this.MemberwiseClone()));

            return newObject;
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaCopagoPacienteInfo/v1_0")]
    public class RespuestaPacienteInfoDatos {
        
        private string tSIField;
        
        private decimal porcentajeField;
        
        private decimal topeField;
        
        private bool topeFieldSpecified;
        
        private decimal saldoField;
        
        private bool saldoFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TSI {
            get {
                return this.tSIField;
            }
            set {
                this.tSIField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal Porcentaje {
            get {
                return this.porcentajeField;
            }
            set {
                this.porcentajeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal Tope {
            get {
                return this.topeField;
            }
            set {
                this.topeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TopeSpecified {
            get {
                return this.topeFieldSpecified;
            }
            set {
                this.topeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal Saldo {
            get {
                return this.saldoField;
            }
            set {
                this.saldoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SaldoSpecified {
            get {
                return this.saldoFieldSpecified;
            }
            set {
                this.saldoFieldSpecified = value;
            }
        }
        public virtual RespuestaPacienteInfoDatos Clone() {
            RespuestaPacienteInfoDatos newObject = ((RespuestaPacienteInfoDatos)(this.MemberwiseClone()));

            return newObject;
        }
    }
}
