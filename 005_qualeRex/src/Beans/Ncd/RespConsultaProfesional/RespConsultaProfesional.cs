using System.Xml.Serialization;
using System.Collections.Generic;
using System;
using System.ComponentModel;
using System.CodeDom.Compiler;

namespace qualeRex.Beans.Ncd.RespConsultaProfesional
{
    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("Xsd2Code", "3.4.0.38968")]
    [XmlType(Namespace="http://NCD/eRezeta/request/RespConsultaProfesional/v1_0")]
    [XmlRoot("RespConsultaProfesional", Namespace="http://NCD/eRezeta/request/RespConsultaProfesional/v1_0", IsNullable=false)]
    public class RespConsultaProfesionalType : object {
        
        private tipoRespuestaOperacion respuestaOperacionField;
        
        private List<tipoListaProfesionales> listaProfesionalesField;
        
        public RespConsultaProfesionalType() {
            this.listaProfesionalesField = new List<tipoListaProfesionales>();
            this.respuestaOperacionField = new tipoRespuestaOperacion();
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public tipoRespuestaOperacion RespuestaOperacion {
            get {
                return this.respuestaOperacionField;
            }
            set {
                this.respuestaOperacionField = value;
            }
        }
        
        [XmlElementAttribute("ListaProfesionales", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public List<tipoListaProfesionales> ListaProfesionales {
            get {
                return this.listaProfesionalesField;
            }
            set {
                this.listaProfesionalesField = value;
            }
        }
        
        public virtual RespConsultaProfesionalType Clone() {
            return ((RespConsultaProfesionalType)(this.MemberwiseClone()));
        }
    }
    
    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("Xsd2Code", "3.4.0.38968")]
    [XmlType(Namespace="http://NCD/eRezeta/request/RespConsultaProfesional/v1_0")]
    [XmlRoot(Namespace="http://NCD/eRezeta/request/RespConsultaProfesional/v1_0", IsNullable=true)]
    public class tipoRespuestaOperacion : object {
        
        private System.DateTime fechaHoraField;
        
        private string descripcionCortaField;
        
        private tipoRespuestaOperacionCodigoRespuesta codigoRespuestaField;
        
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
        public string DescripcionCorta {
            get {
                return this.descripcionCortaField;
            }
            set {
                this.descripcionCortaField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public tipoRespuestaOperacionCodigoRespuesta CodigoRespuesta {
            get {
                return this.codigoRespuestaField;
            }
            set {
                this.codigoRespuestaField = value;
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
        
        public virtual tipoRespuestaOperacion Clone() {
            return ((tipoRespuestaOperacion)(this.MemberwiseClone()));
        }
    }
    
    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("Xsd2Code", "3.4.0.38968")]
    [XmlType(Namespace="http://NCD/eRezeta/request/RespConsultaProfesional/v1_0")]
    [XmlRoot(Namespace="http://NCD/eRezeta/request/RespConsultaProfesional/v1_0", IsNullable=true)]
    public class tipoListaProfesionales : object {
        
        private string codigoProfesionalField;
        
        private string nombreField;
        
        private string apellido1Field;
        
        private string apellido2Field;
        
        private bool activoField;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string CodigoProfesional {
            get {
                return this.codigoProfesionalField;
            }
            set {
                this.codigoProfesionalField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string Nombre {
            get {
                return this.nombreField;
            }
            set {
                this.nombreField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string Apellido1 {
            get {
                return this.apellido1Field;
            }
            set {
                this.apellido1Field = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string Apellido2 {
            get {
                return this.apellido2Field;
            }
            set {
                this.apellido2Field = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public bool Activo {
            get {
                return this.activoField;
            }
            set {
                this.activoField = value;
            }
        }
        
        public virtual tipoListaProfesionales Clone() {
            return ((tipoListaProfesionales)(this.MemberwiseClone()));
        }
    }
}
