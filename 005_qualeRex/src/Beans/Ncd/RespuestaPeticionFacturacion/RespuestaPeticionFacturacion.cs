using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace qualeRex.Beans.Ncd.RespuestaPeticionFacturacion
{


    #pragma warning disable
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://NCD/eRezeta/request/peticionesyrespuestas/RespuestaPeticionFacturacion/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute("RespuestaPeticionFacturacion", Namespace = "http://NCD/eRezeta/request/peticionesyrespuestas/RespuestaPeticionFacturacion/v1_0", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RespuestaPeticionFacturacionType
    {
        
        private tipoRespuestaOperacion respuestaOperacionField;

        private List<tipoListaFacturacionPorFecha> listaFacturacionPorFechaField;

        #region Constructors
        public RespuestaPeticionFacturacionType() {
            this.listaFacturacionPorFechaField = new List<tipoListaFacturacionPorFecha>();
            this.respuestaOperacionField = new tipoRespuestaOperacion();
        }
        #endregion
    
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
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

        [System.Xml.Serialization.XmlElementAttribute("ListaFacturacionPorFecha", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public List<tipoListaFacturacionPorFecha> ListaFacturacionPorFecha
        {
            get
            {
                return this.listaFacturacionPorFechaField;
            }
            set
            {
                this.listaFacturacionPorFechaField = value;
            }
        }

        public virtual RespuestaPeticionFacturacionType Clone() {
            return ((RespuestaPeticionFacturacionType)(this.MemberwiseClone()));
        }
    }

    #pragma warning disable
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://NCD/eRezeta/request/peticionesyrespuestas/RespuestaPeticionFacturacion/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://NCD/eRezeta/request/peticionesyrespuestas/RespuestaPeticionFacturacion/v1_0", IsNullable = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class tipoRespuestaOperacion
    {
        
        private System.DateTime fechaHoraField;
        
        private tipoRespuestaOperacionCodigoRespuesta codigoRespuestaField;
        
        private string descripcionCortaField;
        
        private string descripcionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public System.DateTime FechaHora
        {
            get
            {
                return this.fechaHoraField;
            }
            set
            {
                this.fechaHoraField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public tipoRespuestaOperacionCodigoRespuesta CodigoRespuesta
        {
            get
            {
                return this.codigoRespuestaField;
            }
            set
            {
                this.codigoRespuestaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string DescripcionCorta
        {
            get
            {
                return this.descripcionCortaField;
            }
            set
            {
                this.descripcionCortaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string Descripcion
        {
            get
            {
                return this.descripcionField;
            }
            set
            {
                this.descripcionField = value;
            }
        }

        public virtual tipoRespuestaOperacion Clone() {
            return ((tipoRespuestaOperacion)(this.MemberwiseClone()));
        }
    }

    #pragma warning disable
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://NCD/eRezeta/request/peticionesyrespuestas/RespuestaPeticionFacturacion/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://NCD/eRezeta/request/peticionesyrespuestas/RespuestaPeticionFacturacion/v1_0", IsNullable = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class tipoListaFacturacionPorFecha
    {
        
        private System.DateTime fechaField;
        
        private byte[] archivoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public System.DateTime Fecha
        {
            get
            {
                return this.fechaField;
            }
            set
            {
                this.fechaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "base64Binary", Order = 1)]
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

        public virtual tipoListaFacturacionPorFecha Clone() {
            return ((tipoListaFacturacionPorFecha)(this.MemberwiseClone()));
        }
    }

}
